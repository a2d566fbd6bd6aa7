// Stand-in for the outside library ControlPersoLibrary (custom WPF controls), which no registry serves.
// Only the members that the configurator calls: NumericUpDown (never below 0) and CheckBoxPerso.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace ControlPersoLibrary
{
    /// <summary>
    /// A number box with up/down buttons; raises ValueChanged when its value changes
    /// </summary>
    public class NumericUpDown : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<decimal>), typeof(NumericUpDown));

        private readonly TextBox _Text_Box = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };

        public NumericUpDown()
        {
            RepeatButton up = new RepeatButton { Content = "\u25B2", FontSize = 7 };
            RepeatButton down = new RepeatButton { Content = "\u25BC", FontSize = 7 };
            up.Click += (s, e) => Value++;
            down.Click += (s, e) => Value--;
            _Text_Box.Text = Value.ToString(CultureInfo.CurrentCulture);
            _Text_Box.LostFocus += (s, e) => Read_Text();
            _Text_Box.KeyDown += (s, e) => { if (e.Key == System.Windows.Input.Key.Enter) Read_Text(); };

            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            Grid.SetRowSpan(_Text_Box, 2);
            Grid.SetColumn(up, 1);
            Grid.SetColumn(down, 1);
            Grid.SetRow(down, 1);
            grid.Children.Add(_Text_Box);
            grid.Children.Add(up);
            grid.Children.Add(down);
            Content = grid;
        }

        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<decimal> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        private void Read_Text()
        {
            decimal value;
            if (decimal.TryParse(_Text_Box.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                Value = value;
            _Text_Box.Text = Value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The value never goes below 0: the callers turn it into unsigned numbers
        /// </summary>
        private static object CoerceValue(DependencyObject d, object value)
        {
            return (decimal)value < 0m ? 0m : value;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericUpDown box = (NumericUpDown)d;
            box._Text_Box.Text = ((decimal)e.NewValue).ToString(CultureInfo.CurrentCulture);
            box.RaiseEvent(new RoutedPropertyChangedEventArgs<decimal>((decimal)e.OldValue, (decimal)e.NewValue, ValueChangedEvent));
        }
    }

    /// <summary>
    /// A box shown checked or unchecked after its Value
    /// </summary>
    public class CheckBoxPerso : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(bool), typeof(CheckBoxPerso),
            new FrameworkPropertyMetadata(false));

        public CheckBoxPerso()
        {
            CheckBox box = new CheckBox { IsHitTestVisible = false, Focusable = false };
            box.SetBinding(ToggleButton.IsCheckedProperty, new Binding("Value") { Source = this });
            Content = box;
        }

        public bool Value
        {
            get { return (bool)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
