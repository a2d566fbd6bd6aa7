/*
 * Edits the trigger settings held in an ARF50Config_triggerParameters object for two analog inputs
 * and four digital inputs. The constructor turns the stored raw levels (0 to 4095) into slider
 * positions in mA or V and binds each text box to its slider. It then wires the event handlers and
 * sets the toggles, so none of this initial loading counts as a user change. While the panel is
 * open, paired handlers keep each channel's On and Off sliders in the order its inversion flag
 * requires, and any tracked change sets Modification_Catcher. Treatment_Ending turns the sliders
 * back into raw levels, writes every setting into the same parameters object and reports whether
 * anything changed.
 */
using System;
using System.Windows.Controls;
using CynoMex;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Input;

namespace VallaZa
{
    public partial class Trigger_Panel : UserControl
    {
        /// <summary>
        /// Display formats for the bound text boxes: index 0 is for the current type and index 1
        /// for the voltage type. "0.00" shows two decimals, so 12.3456 appears as "12.35 mA".
        /// </summary>
        private string[] _String_Format = new string[2] { "0.00 mA", "0.00 V" };
        /// <summary>
        /// Full-scale slider value for a current input. With the raw full scale of 4095, one raw
        /// step is 20/4095 ≈ 0.00488 mA, and this step is the gap the level handlers put between On
        /// and Off.
        /// </summary>
        private int _Current_MaxValue = 20;
        /// <summary>
        /// Full-scale slider value for a voltage input; one raw step is 10/4095 ≈ 0.00244 V.
        /// </summary>
        private int _Voltage_MaxValue = 10;
        /// <summary>
        /// Signal type of each analog channel, given by the caller; it selects the full scale and
        /// the text format. A value that matches neither switch case leaves that channel's range,
        /// format and written levels untouched.
        /// </summary>
        private enumAnaType _AnaType1;
        private enumAnaType _AnaType2;
        /// <summary>
        /// When true, the channel's raw scale is reversed (raw = 4095 − scaled value), the On/Off
        /// ordering rule flips, and the inversion indicator can be shown.
        /// </summary>
        private bool _AnaInversion1;
        private bool _AnaInversion2;
        /// <summary>
        /// Shared with the caller: Treatment_Ending writes into this same object.
        /// </summary>
        private ARF50Config_triggerParameters _Config_TriggerParameters;
        /// <summary>
        /// Set by Handler_Treatment_Changing on any tracked slider move or click, cleared at the
        /// end of the constructor, and returned by Treatment_Ending.
        /// </summary>
        private bool Modification_Catcher;


        /// <summary>
        /// The call order matters. Slider values are set before the handlers are attached, so
        /// loading neither triggers the On/Off correction nor marks the panel as modified.
        /// </summary>
        public Trigger_Panel(ARF50Config_triggerParameters Config_TriggerParameters, enumAnaType AnaType1, enumAnaType AnaType2, bool AnaInversion1, bool AnaInversion2)
        {
            InitializeComponent();
            _Config_TriggerParameters = Config_TriggerParameters;
            _AnaType1 = AnaType1;
            _AnaType2 = AnaType2;
            _AnaInversion1 = AnaInversion1;
            _AnaInversion2 = AnaInversion2;

            Initialize_TextBoxes();
            Init_Boxes_Event();
            Read_Boxes_Value();
            
            // Clears the flag after all setup, so that only actions taken after construction are
            // reported.
            Modification_Catcher = false;
        }

        /// <summary>
        /// Each analog slider gets two ValueChanged handlers: its channel's ordering handler first,
        /// then the shared change marker. A multicast delegate runs them in subscription order. An
        /// ordering handler reacts to its own slider and may move the other slider of the same
        /// channel.
        /// </summary>
        private void Init_Boxes_Event()
        {
            Level_On_Ana1_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_On);
            Level_Off_Ana1_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_Off);

            Level_On_Ana2_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_On);
            Level_Off_Ana2_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_Off);

            // Handler_Treatment_Changing takes RoutedEventArgs, and delegate contravariance lets
            // it serve as a RoutedPropertyChangedEventHandler<double>.
            Level_On_Ana1_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Changing);
            Level_Off_Ana1_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Changing);

            Level_On_Ana2_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Changing);
            Level_Off_Ana2_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Changing);

            Ana1_Activity_CheckBox.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Ana2_Activity_CheckBox.Click += new RoutedEventHandler(Handler_Treatment_Changing);

            // Runs after the change marker on the same click and refreshes the inversion indicator
            // for the clicked channel.
            Ana1_Activity_CheckBox.Click += new RoutedEventHandler(Handler_Treatment_Analog_Activity_Inversion);
            Ana2_Activity_CheckBox.Click += new RoutedEventHandler(Handler_Treatment_Analog_Activity_Inversion);

            Dig_Activity_1_Button.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Dig_Activity_2_Button.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Dig_Activity_3_Button.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Dig_Activity_4_Button.Click += new RoutedEventHandler(Handler_Treatment_Changing);

            // Pressing Enter in a level text box moves focus away, which pushes the typed text
            // into the bound slider.
            Level_On_Ana1_TextBox.KeyDown += new KeyEventHandler(Handler_Treatment_Validation);
            Level_Off_Ana1_TextBox.KeyDown += new KeyEventHandler(Handler_Treatment_Validation);
            
            Level_On_Ana2_TextBox.KeyDown += new KeyEventHandler(Handler_Treatment_Validation);
            Level_Off_Ana2_TextBox.KeyDown += new KeyEventHandler(Handler_Treatment_Validation);
        }

        /// <summary>
        /// Keeps Off on the allowed side of On after the user moves Ana1's On slider. When not
        /// inverted, Off must be ≤ On; when inverted, Off must be ≥ On. On a violation, Off is
        /// placed one raw step beyond On: for example, not inverted with current and On = 10 mA
        /// gives Off = 10 − 20/4095 ≈ 9.9951 mA. Equal values are accepted, and the slider coerces
        /// the new value into its own range.
        /// </summary>
        private void Handler_Treatment_Ana1_Level_On(object sender, RoutedPropertyChangedEventArgs<double> Args)
        {
            if ((_AnaInversion1 == true) && (Level_Off_Ana1_SlideBox.Value < Level_On_Ana1_SlideBox.Value))
            {
                // The Off handler is detached before Off is written, so it cannot react and move
                // On back, and the two handlers do not keep adjusting each other. Removing a new
                // delegate instance works because delegates with the same method and target
                // compare equal.
                Level_Off_Ana1_SlideBox.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_Off);
                switch (this._AnaType1)
                {
                    case enumAnaType.CURRENT4_20_mA:
                        Level_Off_Ana1_SlideBox.Value = Level_On_Ana1_SlideBox.Value + ((double)_Current_MaxValue / 4095);
                        break;
                    case enumAnaType.VOLTAGE0_10_V:
                        Level_Off_Ana1_SlideBox.Value = Level_On_Ana1_SlideBox.Value + ((double)_Voltage_MaxValue / 4095);
                        break;
                }
                // Reattached once Off is settled, so later user moves of Off are checked again.
                Level_Off_Ana1_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_Off);
            }
            // Both tests read the current values, and at most one of them can hold because they
            // require opposite inversion flags.
            if ((_AnaInversion1 == false) && (Level_Off_Ana1_SlideBox.Value > Level_On_Ana1_SlideBox.Value))
            {
                Level_Off_Ana1_SlideBox.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_Off);
                switch (this._AnaType1)
                {
                    case enumAnaType.CURRENT4_20_mA:
                        Level_Off_Ana1_SlideBox.Value = Level_On_Ana1_SlideBox.Value - ((double)_Current_MaxValue / 4095);
                        break;
                    case enumAnaType.VOLTAGE0_10_V:
                        Level_Off_Ana1_SlideBox.Value = Level_On_Ana1_SlideBox.Value - ((double)_Voltage_MaxValue / 4095);
                        break;
                }
                Level_Off_Ana1_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_Off);
            }
        }

        /// <summary>
        /// Mirror of the On handler: when the user moves Off past On, On is moved instead, one raw
        /// step on the allowed side of Off. For example, inverted with voltage, Off = 4 V and On
        /// above it gives On = 4 − 10/4095 ≈ 3.9976 V.
        /// </summary>
        private void Handler_Treatment_Ana1_Level_Off(object sender, RoutedPropertyChangedEventArgs<double> Args)
        {
            if ((_AnaInversion1 == true) && (Level_Off_Ana1_SlideBox.Value < Level_On_Ana1_SlideBox.Value))
            {
                // Same reentrancy guard as in the On handler, here on Ana1's On slider.
                Level_On_Ana1_SlideBox.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_On);
                switch (this._AnaType1)
                {
                    case enumAnaType.CURRENT4_20_mA:
                        Level_On_Ana1_SlideBox.Value = Level_Off_Ana1_SlideBox.Value - ((double)_Current_MaxValue / 4095);
                        break;
                    case enumAnaType.VOLTAGE0_10_V:
                        Level_On_Ana1_SlideBox.Value = Level_Off_Ana1_SlideBox.Value - ((double)_Voltage_MaxValue / 4095);
                        break;
                }
                Level_On_Ana1_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_On);
            }
            if ((_AnaInversion1 == false) && (Level_Off_Ana1_SlideBox.Value > Level_On_Ana1_SlideBox.Value))
            {
                Level_On_Ana1_SlideBox.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_On);
                switch (this._AnaType1)
                {
                    case enumAnaType.CURRENT4_20_mA:
                        Level_On_Ana1_SlideBox.Value = Level_Off_Ana1_SlideBox.Value + ((double)_Current_MaxValue / 4095);
                        break;
                    case enumAnaType.VOLTAGE0_10_V:
                        Level_On_Ana1_SlideBox.Value = Level_Off_Ana1_SlideBox.Value + ((double)_Voltage_MaxValue / 4095);
                        break;
                }
                Level_On_Ana1_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana1_Level_On);
            }
        }

        /// <summary>
        /// Same ordering rule as Handler_Treatment_Ana1_Level_On, applied to channel 2 with
        /// _AnaInversion2 and _AnaType2.
        /// </summary>
        private void Handler_Treatment_Ana2_Level_On(object sender, RoutedPropertyChangedEventArgs<double> Args)
        {
            if ((_AnaInversion2 == true) && (Level_Off_Ana2_SlideBox.Value < Level_On_Ana2_SlideBox.Value))
            {
                Level_Off_Ana2_SlideBox.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_Off);
                switch (this._AnaType2)
                {
                    case enumAnaType.CURRENT4_20_mA:
                        Level_Off_Ana2_SlideBox.Value = Level_On_Ana2_SlideBox.Value + ((double)_Current_MaxValue / 4095);
                        break;
                    case enumAnaType.VOLTAGE0_10_V:
                        Level_Off_Ana2_SlideBox.Value = Level_On_Ana2_SlideBox.Value + ((double)_Voltage_MaxValue / 4095);
                        break;
                }
                Level_Off_Ana2_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_Off);
            }
            if ((_AnaInversion2 == false) && (Level_Off_Ana2_SlideBox.Value > Level_On_Ana2_SlideBox.Value))
            {
                Level_Off_Ana2_SlideBox.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_Off);
                switch (this._AnaType2)
                {
                    case enumAnaType.CURRENT4_20_mA:
                        Level_Off_Ana2_SlideBox.Value = Level_On_Ana2_SlideBox.Value - ((double)_Current_MaxValue / 4095);
                        break;
                    case enumAnaType.VOLTAGE0_10_V:
                        Level_Off_Ana2_SlideBox.Value = Level_On_Ana2_SlideBox.Value - ((double)_Voltage_MaxValue / 4095);
                        break;
                }
                Level_Off_Ana2_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_Off);
            }
        }

        /// <summary>
        /// Same ordering rule as Handler_Treatment_Ana1_Level_Off, applied to channel 2.
        /// </summary>
        private void Handler_Treatment_Ana2_Level_Off(object sender, RoutedPropertyChangedEventArgs<double> Args)
        {
            if ((_AnaInversion2 == true) && (Level_Off_Ana2_SlideBox.Value < Level_On_Ana2_SlideBox.Value))
            {
                Level_On_Ana2_SlideBox.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_On);
                switch (this._AnaType2)
                {
                    case enumAnaType.CURRENT4_20_mA:
                        Level_On_Ana2_SlideBox.Value = Level_Off_Ana2_SlideBox.Value - ((double)_Current_MaxValue / 4095);
                        break;
                    case enumAnaType.VOLTAGE0_10_V:
                        Level_On_Ana2_SlideBox.Value = Level_Off_Ana2_SlideBox.Value - ((double)_Voltage_MaxValue / 4095);
                        break;
                }
                Level_On_Ana2_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_On);
            }
            if ((_AnaInversion2 == false) && (Level_Off_Ana2_SlideBox.Value > Level_On_Ana2_SlideBox.Value))
            {
                Level_On_Ana2_SlideBox.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_On);
                switch (this._AnaType2)
                {
                    case enumAnaType.CURRENT4_20_mA:
                        Level_On_Ana2_SlideBox.Value = Level_Off_Ana2_SlideBox.Value + ((double)_Current_MaxValue / 4095);
                        break;
                    case enumAnaType.VOLTAGE0_10_V:
                        Level_On_Ana2_SlideBox.Value = Level_Off_Ana2_SlideBox.Value + ((double)_Voltage_MaxValue / 4095);
                        break;
                }
                Level_On_Ana2_SlideBox.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Handler_Treatment_Ana2_Level_On);
            }
        }

        /// <summary>
        /// Copies the settings other than the levels from the parameters object into the controls;
        /// Initialize_TextBoxes has already loaded the analog levels.
        /// </summary>
        private void Read_Boxes_Value()
        {
            // Each non-empty serial number overwrites the box, so the last non-empty entry wins.
            // If every entry is empty, the box keeps its text from the markup.
            foreach (serialNumber elem in _Config_TriggerParameters.serialNumberRemote)
            {
                if (elem != serialNumber.serialNumberEmpty)
                {
                    RF_Slave_Box.Text = elem.ToString();
                }
            }

            // Indexes 0 to 3 of activityDigit map to the four digital buttons, and indexes 0 and 1
            // of activityAna map to the two analog check boxes; Treatment_Ending uses the same
            // mapping.
            Dig_Activity_1_Button.IsChecked = _Config_TriggerParameters.activityDigit[0];
            Dig_Activity_2_Button.IsChecked = _Config_TriggerParameters.activityDigit[1];
            Dig_Activity_3_Button.IsChecked = _Config_TriggerParameters.activityDigit[2];
            Dig_Activity_4_Button.IsChecked = _Config_TriggerParameters.activityDigit[3];

            Ana1_Activity_CheckBox.IsChecked = _Config_TriggerParameters.activityAna[0];
            Ana2_Activity_CheckBox.IsChecked = _Config_TriggerParameters.activityAna[1];

            // Only shows the indicators. IsChecked != false also counts the null state as checked.
            // The hidden state comes from the markup or from
            // Handler_Treatment_Analog_Activity_Inversion.
            if ((_AnaInversion1 == true) && (Ana1_Activity_CheckBox.IsChecked != false))
            {
                Inversion_Indication_1_Box.Visibility = System.Windows.Visibility.Visible;
            }

            if ((_AnaInversion2 == true) && (Ana2_Activity_CheckBox.IsChecked != false))
            {
                Inversion_Indication_2_Box.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Writes the panel's state back into the shared parameters object and returns true if a
        /// tracked control changed after construction. The write happens whatever the return value.
        /// The bool casts expect no toggle to be in the null (indeterminate) state.
        /// </summary>
        public Boolean Treatment_Ending()
        {
            // The retry count is set to 3 on every call, whatever its earlier value.
            _Config_TriggerParameters.retry = 3;
            _Config_TriggerParameters.activityDigit[0] = (bool)Dig_Activity_1_Button.IsChecked;
            _Config_TriggerParameters.activityDigit[1] = (bool)Dig_Activity_2_Button.IsChecked;
            _Config_TriggerParameters.activityDigit[2] = (bool)Dig_Activity_3_Button.IsChecked;
            _Config_TriggerParameters.activityDigit[3] = (bool)Dig_Activity_4_Button.IsChecked;

            _Config_TriggerParameters.activityAna[0] = (bool)Ana1_Activity_CheckBox.IsChecked;
            _Config_TriggerParameters.activityAna[1] = (bool)Ana2_Activity_CheckBox.IsChecked;

            // Converts slider values back to raw: raw = value × 4095 / full scale, or 4095 minus
            // that when inverted, then truncated by the uint cast. For current with On = 12 mA: 12
            // × 4095 / 20 = 2457, and the inverted form gives 1638. In the inverted form the cast
            // comes after the subtraction, so the fraction is dropped from the difference. This is
            // the inverse of the conversion in Initialize_TextBoxes.
            switch (this._AnaType1)
            {
                case enumAnaType.CURRENT4_20_mA:
                    if (_AnaInversion1 == true)
                    {
                        _Config_TriggerParameters.levelOnAna[0] = (uint)(4095 - (Level_On_Ana1_SlideBox.Value * 4095 / _Current_MaxValue));
                        _Config_TriggerParameters.levelOffAna[0] = (uint)(4095 - (Level_Off_Ana1_SlideBox.Value * 4095 / _Current_MaxValue));
                    }
                    else
                    {
                        _Config_TriggerParameters.levelOnAna[0] = (uint)(Level_On_Ana1_SlideBox.Value * 4095 / _Current_MaxValue);
                        _Config_TriggerParameters.levelOffAna[0] = (uint)(Level_Off_Ana1_SlideBox.Value * 4095 / _Current_MaxValue);
                    }
                    break;
                case enumAnaType.VOLTAGE0_10_V:
                    if (_AnaInversion1 == true)
                    {
                        _Config_TriggerParameters.levelOnAna[0] = (uint)(4095 - (Level_On_Ana1_SlideBox.Value * 4095 / _Voltage_MaxValue));
                        _Config_TriggerParameters.levelOffAna[0] = (uint)(4095 - (Level_Off_Ana1_SlideBox.Value * 4095 / _Voltage_MaxValue));
                    }
                    else
                    {
                        _Config_TriggerParameters.levelOnAna[0] = (uint)(Level_On_Ana1_SlideBox.Value * 4095 / _Voltage_MaxValue);
                        _Config_TriggerParameters.levelOffAna[0] = (uint)(Level_Off_Ana1_SlideBox.Value * 4095 / _Voltage_MaxValue);
                    }
                    break;
            }

            // Same conversion for channel 2, into index 1 of levelOnAna and levelOffAna.
            switch (this._AnaType2)
            {
                case enumAnaType.CURRENT4_20_mA:
                    if (_AnaInversion2 == true)
                    {
                        _Config_TriggerParameters.levelOnAna[1] = (uint)(4095 - (Level_On_Ana2_SlideBox.Value * 4095 / _Current_MaxValue));
                        _Config_TriggerParameters.levelOffAna[1] = (uint)(4095 - (Level_Off_Ana2_SlideBox.Value * 4095 / _Current_MaxValue));
                    }
                    else
                    {
                        _Config_TriggerParameters.levelOnAna[1] = (uint)(Level_On_Ana2_SlideBox.Value * 4095 / _Current_MaxValue);
                        _Config_TriggerParameters.levelOffAna[1] = (uint)(Level_Off_Ana2_SlideBox.Value * 4095 / _Current_MaxValue);
                    }
                    break;
                case enumAnaType.VOLTAGE0_10_V:
                    if (_AnaInversion2 == true)
                    {
                        _Config_TriggerParameters.levelOnAna[1] = (uint)(4095 - (Level_On_Ana2_SlideBox.Value * 4095 / _Voltage_MaxValue));
                        _Config_TriggerParameters.levelOffAna[1] = (uint)(4095 - (Level_Off_Ana2_SlideBox.Value * 4095 / _Voltage_MaxValue));
                    }
                    else
                    {
                        _Config_TriggerParameters.levelOnAna[1] = (uint)(Level_On_Ana2_SlideBox.Value * 4095 / _Voltage_MaxValue);
                        _Config_TriggerParameters.levelOffAna[1] = (uint)(Level_Off_Ana2_SlideBox.Value * 4095 / _Voltage_MaxValue);
                    }
                    break;
            }
            // True if some tracked slider moved or some toggle was clicked since construction.
            return Modification_Catcher;
        }

        /// <summary>
        /// Sets each analog channel's slider range, text format and text binding, then loads its
        /// stored raw levels. Raw becomes slider value as raw × full scale / 4095, or full scale
        /// minus that when inverted. For voltage with raw 2048, not inverted, this gives 2048 × 10
        /// / 4095 ≈ 5.0012, shown as "5.00 V"; inverted, it gives ≈ 4.9988.
        /// </summary>
        private void Initialize_TextBoxes()
        {
            // Binds to the slider's Value property, with the source named below through
            // ElementName. The binding is two-way, so text typed into the box updates the slider.
            Binding TextBox_Level_On_Ana1  = new Binding("Value");
            Binding TextBox_Level_Off_Ana1 = new Binding("Value");
            TextBox_Level_On_Ana1.Mode = BindingMode.TwoWay;
            TextBox_Level_Off_Ana1.Mode = BindingMode.TwoWay;

            double Slider_Level_On_Ana1 = 0;
            double Slider_Level_Off_Ana1 = 0;

            switch (this._AnaType1)
            {
                case enumAnaType.CURRENT4_20_mA:
                    TextBox_Level_On_Ana1.StringFormat = _String_Format[0];
                    TextBox_Level_Off_Ana1.StringFormat = _String_Format[0];
                    // On spans one raw step to full scale, and Off stops one step below full
                    // scale. In the non-inverted order this leaves room for the one-step gap: On −
                    // step ≥ 0 and Off + step ≤ full scale.
                    Level_On_Ana1_SlideBox.Maximum = _Current_MaxValue;
                    Level_On_Ana1_SlideBox.Minimum = (double)_Current_MaxValue / 4095;
                    Level_Off_Ana1_SlideBox.Maximum = _Current_MaxValue - (double)_Current_MaxValue / 4095;

                    if (_AnaInversion1 == true)
                    {
                        Slider_Level_Off_Ana1 = _Current_MaxValue - ((double)(_Config_TriggerParameters.levelOffAna[0]) * _Current_MaxValue / 4095);
                        Slider_Level_On_Ana1 = _Current_MaxValue - ((double)(_Config_TriggerParameters.levelOnAna[0]) * _Current_MaxValue / 4095);
                    }
                    else
                    {
                        Slider_Level_Off_Ana1 = (double)(_Config_TriggerParameters.levelOffAna[0]) * _Current_MaxValue / 4095;
                        Slider_Level_On_Ana1 = (double)(_Config_TriggerParameters.levelOnAna[0]) * _Current_MaxValue / 4095;
                    }
                    break;

                case enumAnaType.VOLTAGE0_10_V:
                    TextBox_Level_On_Ana1.StringFormat = _String_Format[1];
                    TextBox_Level_Off_Ana1.StringFormat = _String_Format[1];
                    Level_On_Ana1_SlideBox.Maximum = _Voltage_MaxValue;
                    Level_On_Ana1_SlideBox.Minimum = (double)_Voltage_MaxValue / 4095;
                    Level_Off_Ana1_SlideBox.Maximum = _Voltage_MaxValue - (double)_Voltage_MaxValue / 4095;

                    if (_AnaInversion1 == true)
                    {
                        Slider_Level_Off_Ana1 = _Voltage_MaxValue - ((double)(_Config_TriggerParameters.levelOffAna[0]) * _Voltage_MaxValue / 4095);
                        Slider_Level_On_Ana1 = _Voltage_MaxValue - ((double)(_Config_TriggerParameters.levelOnAna[0]) * _Voltage_MaxValue / 4095);
                    }
                    else
                    {
                        Slider_Level_Off_Ana1 = (double)(_Config_TriggerParameters.levelOffAna[0]) * _Voltage_MaxValue / 4095;
                        Slider_Level_On_Ana1 = (double)(_Config_TriggerParameters.levelOnAna[0]) * _Voltage_MaxValue / 4095;
                    }
                    break;
            }

            // ElementName finds the slider by its name in the markup, so renaming the slider
            // requires changing this string.
            TextBox_Level_On_Ana1.ElementName = "Level_On_Ana1_SlideBox";
            Level_On_Ana1_TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, TextBox_Level_On_Ana1);
            TextBox_Level_Off_Ana1.ElementName = "Level_Off_Ana1_SlideBox";
            Level_Off_Ana1_TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, TextBox_Level_Off_Ana1);

            // These assignments run before Init_Boxes_Event attaches the handlers. Values that
            // break the On/Off order are therefore loaded as they are, and each slider coerces its
            // value into the range set above.
            Level_Off_Ana1_SlideBox.Value = Slider_Level_Off_Ana1;
            Level_On_Ana1_SlideBox.Value = Slider_Level_On_Ana1;

            // Same setup for channel 2, with its own bindings and range and the stored levels at
            // index 1.
            Binding TextBox_Level_On_Ana2 = new Binding("Value");
            Binding TextBox_Level_Off_Ana2 = new Binding("Value");
            TextBox_Level_On_Ana2.Mode = BindingMode.TwoWay;
            TextBox_Level_Off_Ana2.Mode = BindingMode.TwoWay;
            double Slider_Level_On_Ana2 = 0;
            double Slider_Level_Off_Ana2 = 0;
            switch (this._AnaType2)
            {
                case enumAnaType.CURRENT4_20_mA:
                    TextBox_Level_On_Ana2.StringFormat = _String_Format[0];
                    TextBox_Level_Off_Ana2.StringFormat = _String_Format[0];
                    Level_On_Ana2_SlideBox.Maximum = _Current_MaxValue;
                    Level_On_Ana2_SlideBox.Minimum = (double)_Current_MaxValue / 4095;
                    Level_Off_Ana2_SlideBox.Maximum = _Current_MaxValue - (double)_Current_MaxValue / 4095;

                    if (_AnaInversion2 == true)
                    {
                        Slider_Level_Off_Ana2 = _Current_MaxValue - ((double)(_Config_TriggerParameters.levelOffAna[1]) * _Current_MaxValue / 4095);
                        Slider_Level_On_Ana2 = _Current_MaxValue - ((double)(_Config_TriggerParameters.levelOnAna[1]) * _Current_MaxValue / 4095);
                    }
                    else
                    {
                        Slider_Level_Off_Ana2 = (double)(_Config_TriggerParameters.levelOffAna[1]) * _Current_MaxValue / 4095;
                        Slider_Level_On_Ana2 = (double)(_Config_TriggerParameters.levelOnAna[1]) * _Current_MaxValue / 4095;
                    }
                    break;
                case enumAnaType.VOLTAGE0_10_V:
                    TextBox_Level_On_Ana2.StringFormat = _String_Format[1];
                    TextBox_Level_Off_Ana2.StringFormat = _String_Format[1];
                    Level_On_Ana2_SlideBox.Maximum = _Voltage_MaxValue;
                    Level_On_Ana2_SlideBox.Minimum = (double)_Voltage_MaxValue / 4095;
                    Level_Off_Ana2_SlideBox.Maximum = _Voltage_MaxValue - (double)_Voltage_MaxValue / 4095;

                    if (_AnaInversion2 == true)
                    {
                        Slider_Level_Off_Ana2 = _Voltage_MaxValue - ((double)(_Config_TriggerParameters.levelOffAna[1]) * _Voltage_MaxValue / 4095);
                        Slider_Level_On_Ana2 = _Voltage_MaxValue - ((double)(_Config_TriggerParameters.levelOnAna[1]) * _Voltage_MaxValue / 4095);
                    }
                    else
                    {
                        Slider_Level_Off_Ana2 = (double)(_Config_TriggerParameters.levelOffAna[1]) * _Voltage_MaxValue / 4095;
                        Slider_Level_On_Ana2 = (double)(_Config_TriggerParameters.levelOnAna[1]) * _Voltage_MaxValue / 4095;
                    }
                    break;
            }

            TextBox_Level_On_Ana2.ElementName = "Level_On_Ana2_SlideBox";
            Level_On_Ana2_TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, TextBox_Level_On_Ana2);
            TextBox_Level_Off_Ana2.ElementName = "Level_Off_Ana2_SlideBox";
            Level_Off_Ana2_TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, TextBox_Level_Off_Ana2);

            Level_Off_Ana2_SlideBox.Value = Slider_Level_Off_Ana2;
            Level_On_Ana2_SlideBox.Value = Slider_Level_On_Ana2;
        }

        /// <summary>
        /// Shared handler for every tracked slider and click; it only raises the flag and never
        /// clears it.
        /// </summary>
        private void Handler_Treatment_Changing(object sender, RoutedEventArgs Args)
        {
            Modification_Catcher = true;
        }

        /// <summary>
        /// Chooses the channel by the sender's Name, so the strings below must match the check box
        /// names in the markup.
        /// </summary>
        private void Handler_Treatment_Analog_Activity_Inversion(object sender, RoutedEventArgs Args)
        {
            CheckBox tmp = (CheckBox)sender;
            if (tmp.Name == "Ana1_Activity_CheckBox")
            {
                if ((_AnaInversion1 == true) && (tmp.IsChecked == true))
                {
                    Inversion_Indication_1_Box.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the indicator's layout space, unlike Collapsed.
                    Inversion_Indication_1_Box.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            if (tmp.Name == "Ana2_Activity_CheckBox")
            {
                if ((_AnaInversion2 == true) && (tmp.IsChecked == true))
                {
                    Inversion_Indication_2_Box.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    Inversion_Indication_2_Box.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// By WPF default, a text box's Text binding updates its source only when focus leaves.
        /// Moving focus up on Enter therefore commits the typed value to the slider, which then
        /// runs the ordering and change handlers.
        /// </summary>
        private void Handler_Treatment_Validation(object sender, System.Windows.Input.KeyEventArgs Args)
        {
            if (Args.Key == Key.Return)
            {
                TraversalRequest nextControl = new TraversalRequest(FocusNavigationDirection.Up);
                ((TextBox)sender).MoveFocus(nextControl);
            }
        }
    }
}
