using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using CynoMex;

namespace VallaZa
{
    public partial class InputOuput_Panel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Treatment_Ending writes every box value back into this object, whether or not anything
        /// was modified.
        /// </summary>
        private ARF50Config_inputOutputParameters _Config_InputOutputParameters; // Configuration value

        /// <summary>
        /// Entry order must match the numeric values of enumAnaType, because SelectedIndex is cast
        /// straight to and from that enum.
        /// </summary>
        private String[] _Analog_Type = { "Current", "Voltage" }; // Comboboxes contents
        /// <summary>
        /// Entry order must match the numeric values of enumEdgeType, because SelectedIndex is cast
        /// straight to and from that enum.
        /// </summary>
        private String[] _Compteur_Declenchement = { "Low To High", "High To Low", "Both" }; // Comboboxes contents

        /// <summary>
        /// Set to true by any box event after construction; it records that a box was touched, not
        /// that a value differs.
        /// </summary>
        private Boolean Modification_Catcher;

        /// <summary>
        /// Constructor of the Input Output panel.
        /// </summary>
        /// <param name="Config_InputOuputParameters">Configuration value depending of the type of the tested system</param>
        public InputOuput_Panel(ARF50Config_inputOutputParameters Config_InputOuputParameters)
        {
            InitializeComponent();
            _Config_InputOutputParameters = Config_InputOuputParameters;

            // Management of the handler for the boxes
            Boxes_Values_Initialization();
            // Boxes_Values_Initialization runs first because SelectedIndex only resolves once
            // ItemsSource holds items. Values are loaded before Init_Event_Boxes attaches the
            // handlers, so setting them here does not mark the panel as modified.
            Get_Boxes_Value();
            Init_Event_Boxes();
            // Resets the flag after setup, so the panel always starts out unmodified.
            Modification_Catcher = false;
        }

        /// <summary>
        /// Setting up the values of the comboboxes.
        /// </summary>
        private void Boxes_Values_Initialization()
        {
            // Filling the comobox for the Analog Inputs
            Analog_Input_1_Type_Box.ItemsSource = _Analog_Type;
            // Both analog inputs share the same array; the outputs and counters share theirs the
            // same way.
            Analog_Input_2_Type_Box.ItemsSource = _Analog_Type;

            // Filling the comobox for the Analog Outputs
            Analog_Output_1_Type_Box.ItemsSource = _Analog_Type;
            Analog_Output_2_Type_Box.ItemsSource = _Analog_Type;

            // Filling the comobox for the Counters
            Cpt1_Edge_Type_Box.ItemsSource = _Compteur_Declenchement;
            Cpt2_Edge_Type_Box.ItemsSource = _Compteur_Declenchement;
            Cpt3_Edge_Type_Box.ItemsSource = _Compteur_Declenchement;
            Cpt4_Edge_Type_Box.ItemsSource = _Compteur_Declenchement;
        }

        /// <summary>
        /// Initialization of the handler for the boxes updates.
        /// </summary>
        private void Init_Event_Boxes()
        { 
            // Analog Input
            Analog_Input_1_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            // Click is raised only by user interaction, while SelectionChanged also fires when
            // code changes the selection.
            Analog_Input_1_Type_Box.SelectionChanged += new SelectionChangedEventHandler(Handler_Treatment_Changing);
            Analog_Input_2_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Analog_Input_2_Type_Box.SelectionChanged += new SelectionChangedEventHandler(Handler_Treatment_Changing);

            // Analog Output
            Analog_Output_1_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Analog_Output_1_Type_Box.SelectionChanged += new SelectionChangedEventHandler(Handler_Treatment_Changing);
            Analog_Output_2_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Analog_Output_2_Type_Box.SelectionChanged += new SelectionChangedEventHandler(Handler_Treatment_Changing);

            // Counter boxes
            Cpt1_Edge_Type_Box.SelectionChanged += new SelectionChangedEventHandler(Handler_Treatment_Changing);
            // The handler takes RoutedEventArgs, so delegate contravariance lets it serve this
            // decimal ValueChanged event as well.
            Cpt1_High_Time_Box.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(Handler_Treatment_Changing);
            Cpt1_Low_Time_Box.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(Handler_Treatment_Changing);

            Cpt2_Edge_Type_Box.SelectionChanged += new SelectionChangedEventHandler(Handler_Treatment_Changing);
            Cpt2_High_Time_Box.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(Handler_Treatment_Changing);
            Cpt2_Low_Time_Box.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(Handler_Treatment_Changing);

            Cpt3_Edge_Type_Box.SelectionChanged += new SelectionChangedEventHandler(Handler_Treatment_Changing);
            Cpt3_High_Time_Box.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(Handler_Treatment_Changing);
            Cpt3_Low_Time_Box.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(Handler_Treatment_Changing);

            Cpt4_Edge_Type_Box.SelectionChanged += new SelectionChangedEventHandler(Handler_Treatment_Changing);
            Cpt4_High_Time_Box.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(Handler_Treatment_Changing);
            Cpt4_Low_Time_Box.ValueChanged += new RoutedPropertyChangedEventHandler<decimal>(Handler_Treatment_Changing);

            // Digital Input
            Digital_Input_1_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Digital_Input_2_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Digital_Input_3_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Digital_Input_4_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);

            // Digital Outuput
            Digital_Output_1_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Digital_Output_2_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Digital_Output_3_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
            Digital_Output_4_Inversion_Box.Click += new RoutedEventHandler(Handler_Treatment_Changing);
        }

        /// <summary>
        /// Getting the values from the configuration structure and display it inside the boxes.
        /// </summary>
        private void Get_Boxes_Value()
        {
            // Values for the Analog Inputs
            Analog_Input_1_Type_Box.SelectedIndex = (int)_Config_InputOutputParameters.typeAI[0];
            Analog_Input_1_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionAI[0];

            Analog_Input_2_Type_Box.SelectedIndex = (int)_Config_InputOutputParameters.typeAI[1];
            Analog_Input_2_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionAI[1];

            // Values for the Analog Outputs
            Analog_Output_1_Type_Box.SelectedIndex = (int)_Config_InputOutputParameters.typeAO[0];
            Analog_Output_1_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionAO[0];

            Analog_Output_2_Type_Box.SelectedIndex = (int)_Config_InputOutputParameters.typeAO[1];
            Analog_Output_2_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionAO[1];

            // Values for the counters
            Cpt1_Edge_Type_Box.SelectedIndex = (int)_Config_InputOutputParameters.edgeTypeCpt[0];
            // The stored counter times convert implicitly from UInt32 to the box's decimal Value.
            Cpt1_High_Time_Box.Value = _Config_InputOutputParameters.minTimeHightCpt[0];
            Cpt1_Low_Time_Box.Value = _Config_InputOutputParameters.minTimeLowCpt[0];

            Cpt2_Edge_Type_Box.SelectedIndex = (int)_Config_InputOutputParameters.edgeTypeCpt[1];
            Cpt2_High_Time_Box.Value = _Config_InputOutputParameters.minTimeHightCpt[1];
            Cpt2_Low_Time_Box.Value = _Config_InputOutputParameters.minTimeLowCpt[1];

            Cpt3_Edge_Type_Box.SelectedIndex = (int)_Config_InputOutputParameters.edgeTypeCpt[2];
            Cpt3_High_Time_Box.Value = _Config_InputOutputParameters.minTimeHightCpt[2];
            Cpt3_Low_Time_Box.Value = _Config_InputOutputParameters.minTimeLowCpt[2];

            Cpt4_Edge_Type_Box.SelectedIndex = (int)_Config_InputOutputParameters.edgeTypeCpt[3];
            Cpt4_High_Time_Box.Value = _Config_InputOutputParameters.minTimeHightCpt[3];
            Cpt4_Low_Time_Box.Value = _Config_InputOutputParameters.minTimeLowCpt[3];

            // Values for the digital Inputs
            Digital_Input_1_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionDI[0];
            Digital_Input_2_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionDI[1];
            Digital_Input_3_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionDI[2];
            Digital_Input_4_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionDI[3];

            // Values for the digital outputs
            Digital_Output_1_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionDO[0];
            Digital_Output_2_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionDO[1];
            Digital_Output_3_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionDO[2];
            Digital_Output_4_Inversion_Box.IsChecked = _Config_InputOutputParameters.inversionDO[3];
        }

        /// <summary>
        /// Treatment of the value at the panel closing and get the boolean which indicate the value modification.
        /// </summary>
        /// <returns>The boolean which indicate the value modification.</returns>
        public Boolean Treatment_Ending()
        {
            // AI1
            _Config_InputOutputParameters.inversionAI[0] = Analog_Input_1_Inversion_Box.IsChecked.Value; // Value of the Inversion Box
            // IsChecked.Value throws InvalidOperationException when the box is in the
            // indeterminate (null) state. With no selection, SelectedIndex is -1, and the cast
            // stores that as an enum value.
            _Config_InputOutputParameters.typeAI[0] = (enumAnaType)Analog_Input_1_Type_Box.SelectedIndex; // Value of the Type Box

            // AI2
            _Config_InputOutputParameters.inversionAI[1] = Analog_Input_2_Inversion_Box.IsChecked.Value; // Value of the Inversion Box
            _Config_InputOutputParameters.typeAI[1] = (enumAnaType)Analog_Input_2_Type_Box.SelectedIndex; // Value of the Type Box

            // AO1
            _Config_InputOutputParameters.inversionAO[0] = Analog_Output_1_Inversion_Box.IsChecked.Value; // Value of the Inversion Box
            _Config_InputOutputParameters.typeAO[0] = (enumAnaType)Analog_Output_1_Type_Box.SelectedIndex; // Value of the Type Box

            // AO2
            _Config_InputOutputParameters.inversionAO[1] = Analog_Output_2_Inversion_Box.IsChecked.Value; // Value of the Inversion Box
            _Config_InputOutputParameters.typeAO[1] = (enumAnaType)Analog_Output_2_Type_Box.SelectedIndex; // Value of the Type Box

            // DI1
            _Config_InputOutputParameters.inversionDI[0] = Digital_Input_1_Inversion_Box.IsChecked.Value;

            // DI2
            _Config_InputOutputParameters.inversionDI[1] = Digital_Input_2_Inversion_Box.IsChecked.Value;

            // DI3
            _Config_InputOutputParameters.inversionDI[2] = Digital_Input_3_Inversion_Box.IsChecked.Value;

            // DI4
            _Config_InputOutputParameters.inversionDI[3] = Digital_Input_4_Inversion_Box.IsChecked.Value;

            // DO1
            _Config_InputOutputParameters.inversionDO[0] = Digital_Output_1_Inversion_Box.IsChecked.Value;

            // DO2
            _Config_InputOutputParameters.inversionDO[1] = Digital_Output_2_Inversion_Box.IsChecked.Value;

            // DO3
            _Config_InputOutputParameters.inversionDO[2] = Digital_Output_3_Inversion_Box.IsChecked.Value;

            // DO4
            _Config_InputOutputParameters.inversionDO[3] = Digital_Output_4_Inversion_Box.IsChecked.Value;

            // CPT1
            _Config_InputOutputParameters.edgeTypeCpt[0] = (enumEdgeType)Cpt1_Edge_Type_Box.SelectedIndex; // Value of the Type Box
            // Decimal to UInt32 drops the fraction, so 12.7 becomes 12. A value below 0 or above
            // UInt32.MaxValue throws OverflowException.
            _Config_InputOutputParameters.minTimeHightCpt[0] = (UInt32)Cpt1_High_Time_Box.Value; // High time
            _Config_InputOutputParameters.minTimeLowCpt[0] = (UInt32)Cpt1_Low_Time_Box.Value; // Low time

            // CPT2
            _Config_InputOutputParameters.edgeTypeCpt[1] = (enumEdgeType)Cpt2_Edge_Type_Box.SelectedIndex; // Value of the Type Box
            _Config_InputOutputParameters.minTimeHightCpt[1] = (UInt32)Cpt2_High_Time_Box.Value; // High time
            _Config_InputOutputParameters.minTimeLowCpt[1] = (UInt32)Cpt2_Low_Time_Box.Value; // Low time

            // CPT3
            _Config_InputOutputParameters.edgeTypeCpt[2] = (enumEdgeType)Cpt3_Edge_Type_Box.SelectedIndex; // Value of the Type Box
            _Config_InputOutputParameters.minTimeHightCpt[2] = (UInt32)Cpt3_High_Time_Box.Value; // High time
            _Config_InputOutputParameters.minTimeLowCpt[2] = (UInt32)Cpt3_Low_Time_Box.Value; // Low time

            // CPT4
            _Config_InputOutputParameters.edgeTypeCpt[3] = (enumEdgeType)Cpt4_Edge_Type_Box.SelectedIndex; // Value of the Type Box
            _Config_InputOutputParameters.minTimeHightCpt[3] = (UInt32)Cpt4_High_Time_Box.Value; // High time
            _Config_InputOutputParameters.minTimeLowCpt[3] = (UInt32)Cpt4_Low_Time_Box.Value; // Low time

            // Toggling a box and then toggling it back still returns true.
            return Modification_Catcher;
        }

        #region Events Handler
        /// <summary>
        /// One handler serves the Click, SelectionChanged and ValueChanged events; the sender is
        /// ignored.
        /// </summary>
        private void Handler_Treatment_Changing(Object sender, RoutedEventArgs Args)
        { Modification_Catcher = true; }
        #endregion
    }
}
