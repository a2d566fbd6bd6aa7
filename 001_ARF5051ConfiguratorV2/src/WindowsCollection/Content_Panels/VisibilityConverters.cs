/*
 * Turns boolean flags into WPF visibility, hiding an element while its flags are true and showing
 * it otherwise; the single converter reads one flag, the multi converter combines several with
 * AND.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace VallaZa {
    [ValueConversion(typeof(Boolean), typeof(Visibility))]
    public class VisibilityInvertedConverter : IValueConverter {
        public object Convert(object value, Type TargetType, object parameter, CultureInfo culture) {
            // True yields Hidden rather than Collapsed, so the element keeps its layout space.
            if ((bool)value) return Visibility.Hidden;
            return Visibility.Visible;           
        }

        public object ConvertBack(object value, Type TargetType, object Parameter, CultureInfo culture) {
            // Visible maps to true; Hidden or Collapsed map to false.
            if((Visibility)value == Visibility.Visible)
                return true;
            return false;
        }
    }

    [ValueConversion(typeof(Boolean), typeof(Visibility))]
    public class VisibilityMultiConverter : IMultiValueConverter {
        public object Convert(object[] value, Type TargetType, object parameter, CultureInfo culture) {
            // Starts at true, so an empty array gives Hidden; for {true, false} the AND gives
            // false, so the element is Visible.
            bool Result = true;
            foreach (object Single_Value in value) {
                Result &= (bool)Single_Value;
            }
            
            if (Result) return Visibility.Hidden;
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] TargetType, object Parameter, CultureInfo culture) {
            bool Value = false;
            if ( (Visibility)value == Visibility.Visible) 
                Value  = true;
            

            List<object> Result_List = new List<object>();
            // Returns the same bool once per target type, one entry for each source binding.
            foreach(Type type in TargetType)
                Result_List.Add(Value);
            return Result_List.ToArray();
        }
    }
}
