#pragma warning disable 1591

namespace VallaZa {
    
    
    /// <summary>
    /// ARF50_Product
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class ARF50_Product : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 8 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal VallaZa.ARF50_Product UserControl;
        
        #line default
        #line hidden
        
        
        #line 9 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox LayoutRoot;
        
        #line default
        #line hidden
        
        
        #line 11 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Canvas ARF50_Product_Canvas;
        
        #line default
        #line hidden
        
        
        #line 15 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path;
        
        #line default
        #line hidden
        
        
        #line 22 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_0;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_1;
        
        #line default
        #line hidden
        
        
        #line 388 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox ARF50;
        
        #line default
        #line hidden
        
        
        #line 990 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group;
        
        #line default
        #line hidden
        
        
        #line 991 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_2;
        
        #line default
        #line hidden
        
        
        #line 1049 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_3;
        
        #line default
        #line hidden
        
        
        #line 1056 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_4;
        
        #line default
        #line hidden
        
        
        #line 1067 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_5;
        
        #line default
        #line hidden
        
        
        #line 1074 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_6;
        
        #line default
        #line hidden
        
        
        #line 1081 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_7;
        
        #line default
        #line hidden
        
        
        #line 1451 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Rectangle Rectangle;
        
        #line default
        #line hidden
        
        
        #line 1452 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Logo_Jaltazo;
        
        #line default
        #line hidden
        
        
        #line 1506 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Texte;
        
        #line default
        #line hidden
        
        
        #line 1508 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_8;
        
        #line default
        #line hidden
        
        
        #line 1509 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_9;
        
        #line default
        #line hidden
        
        
        #line 1557 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_10;
        
        #line default
        #line hidden
        
        
        #line 1568 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_11;
        
        #line default
        #line hidden
        
        
        #line 1584 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_12;
        
        #line default
        #line hidden
        
        
        #line 1591 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Rectangle Rectangle_13;
        
        #line default
        #line hidden
        
        
        #line 1628 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_14;
        
        #line default
        #line hidden
        
        
        #line 1634 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_15;
        
        #line default
        #line hidden
        
        
        #line 1635 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_16;
        
        #line default
        #line hidden
        
        
        #line 1644 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_17;
        
        #line default
        #line hidden
        
        
        #line 1655 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_18;
        
        #line default
        #line hidden
        
        
        #line 1656 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_19;
        
        #line default
        #line hidden
        
        
        #line 1665 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_20;
        
        #line default
        #line hidden
        
        
        #line 1681 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_21;
        
        #line default
        #line hidden
        
        
        #line 1687 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_22;
        
        #line default
        #line hidden
        
        
        #line 1693 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_23;
        
        #line default
        #line hidden
        
        
        #line 1699 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_24;
        
        #line default
        #line hidden
        
        
        #line 1705 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_25;
        
        #line default
        #line hidden
        
        
        #line 1714 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_26;
        
        #line default
        #line hidden
        
        
        #line 1715 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_27;
        
        #line default
        #line hidden
        
        
        #line 1721 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Rectangle Rectangle_28;
        
        #line default
        #line hidden
        
        
        #line 1758 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_29;
        
        #line default
        #line hidden
        
        
        #line 1764 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_30;
        
        #line default
        #line hidden
        
        
        #line 1765 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_31;
        
        #line default
        #line hidden
        
        
        #line 1774 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_32;
        
        #line default
        #line hidden
        
        
        #line 1785 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_33;
        
        #line default
        #line hidden
        
        
        #line 1791 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_34;
        
        #line default
        #line hidden
        
        
        #line 1792 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_35;
        
        #line default
        #line hidden
        
        
        #line 1795 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_36;
        
        #line default
        #line hidden
        
        
        #line 1801 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_37;
        
        #line default
        #line hidden
        
        
        #line 1802 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Rectangle Rectangle_38;
        
        #line default
        #line hidden
        
        
        #line 1845 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_39;
        
        #line default
        #line hidden
        
        
        #line 1851 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_40;
        
        #line default
        #line hidden
        
        
        #line 1852 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_41;
        
        #line default
        #line hidden
        
        
        #line 1861 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_42;
        
        #line default
        #line hidden
        
        
        #line 1881 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_43;
        
        #line default
        #line hidden
        
        
        #line 1887 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path _2_sub_paths__9_points_;
        
        #line default
        #line hidden
        
        
        #line 1893 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_44;
        
        #line default
        #line hidden
        
        
        #line 2150 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Virgules;
        
        #line default
        #line hidden
        
        
        #line 2151 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_45;
        
        #line default
        #line hidden
        
        
        #line 2159 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_46;
        
        #line default
        #line hidden
        
        
        #line 2166 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_47;
        
        #line default
        #line hidden
        
        
        #line 2273 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_58;
        
        #line default
        #line hidden
        
        
        #line 2274 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Output;
        
        #line default
        #line hidden
        
        
        #line 2288 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Dig1_Output_Box;
        
        #line default
        #line hidden
        
        
        #line 2294 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Dig2_Output_Box;
        
        #line default
        #line hidden
        
        
        #line 2300 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Dig3_Output_Box;
        
        #line default
        #line hidden
        
        
        #line 2306 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Dig4_Output_Box;
        
        #line default
        #line hidden
        
        
        #line 2316 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Ana1_Output_Box;
        
        #line default
        #line hidden
        
        
        #line 2322 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Ana2_Output_Box;
        
        #line default
        #line hidden
        
        
        #line 2325 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Inversions;
        
        #line default
        #line hidden
        
        
        #line 2330 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Dig_Output1_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2336 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Dig_Output2_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2342 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Dig_Output3_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2348 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Dig_Output4_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2354 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Ana_Output1_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2360 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Ana_Output2_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2367 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Ouputs_Label;
        
        #line default
        #line hidden
        
        
        #line 2595 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_59;
        
        #line default
        #line hidden
        
        
        #line 2596 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_60;
        
        #line default
        #line hidden
        
        
        #line 2654 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_61;
        
        #line default
        #line hidden
        
        
        #line 2665 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_62;
        
        #line default
        #line hidden
        
        
        #line 2681 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_63;
        
        #line default
        #line hidden
        
        
        #line 2688 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_64;
        
        #line default
        #line hidden
        
        
        #line 2695 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_65;
        
        #line default
        #line hidden
        
        
        #line 2702 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_66;
        
        #line default
        #line hidden
        
        
        #line 2713 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_67;
        
        #line default
        #line hidden
        
        
        #line 2724 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_68;
        
        #line default
        #line hidden
        
        
        #line 2725 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_69;
        
        #line default
        #line hidden
        
        
        #line 2728 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_70;
        
        #line default
        #line hidden
        
        
        #line 2734 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_71;
        
        #line default
        #line hidden
        
        
        #line 2735 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_72;
        
        #line default
        #line hidden
        
        
        #line 2744 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_73;
        
        #line default
        #line hidden
        
        
        #line 2760 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_74;
        
        #line default
        #line hidden
        
        
        #line 2766 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_75;
        
        #line default
        #line hidden
        
        
        #line 2772 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_76;
        
        #line default
        #line hidden
        
        
        #line 2778 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_77;
        
        #line default
        #line hidden
        
        
        #line 2784 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_78;
        
        #line default
        #line hidden
        
        
        #line 2785 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_79;
        
        #line default
        #line hidden
        
        
        #line 2786 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_80;
        
        #line default
        #line hidden
        
        
        #line 2787 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_81;
        
        #line default
        #line hidden
        
        
        #line 2790 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_82;
        
        #line default
        #line hidden
        
        
        #line 2791 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_83;
        
        #line default
        #line hidden
        
        
        #line 2794 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_84;
        
        #line default
        #line hidden
        
        
        #line 2795 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_85;
        
        #line default
        #line hidden
        
        
        #line 2798 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_86;
        
        #line default
        #line hidden
        
        
        #line 2799 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_87;
        
        #line default
        #line hidden
        
        
        #line 2802 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_88;
        
        #line default
        #line hidden
        
        
        #line 2803 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_89;
        
        #line default
        #line hidden
        
        
        #line 2806 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_90;
        
        #line default
        #line hidden
        
        
        #line 2809 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_91;
        
        #line default
        #line hidden
        
        
        #line 2910 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Input;
        
        #line default
        #line hidden
        
        
        #line 2924 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Dig1_Input_Box;
        
        #line default
        #line hidden
        
        
        #line 2930 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Dig2_Input_Box;
        
        #line default
        #line hidden
        
        
        #line 2936 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Dig3_Input_Box;
        
        #line default
        #line hidden
        
        
        #line 2942 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Dig4_Input_Box;
        
        #line default
        #line hidden
        
        
        #line 2952 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Ana1_Input_Box;
        
        #line default
        #line hidden
        
        
        #line 2958 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Ana2_Input_Box;
        
        #line default
        #line hidden
        
        
        #line 2961 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Inversions_54;
        
        #line default
        #line hidden
        
        
        #line 2966 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Dig_Input1_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2972 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Dig_Input2_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2978 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Dig_Input3_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2984 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Dig_Input4_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2990 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Ana_Input1_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 2996 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.WrapPanel Ana_Input2_Status_Box;
        
        #line default
        #line hidden
        
        
        #line 3003 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Inputs_Label;
        
        #line default
        #line hidden
        
        
        #line 3231 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_92;
        
        #line default
        #line hidden
        
        
        #line 3232 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_93;
        
        #line default
        #line hidden
        
        
        #line 3290 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_94;
        
        #line default
        #line hidden
        
        
        #line 3301 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_95;
        
        #line default
        #line hidden
        
        
        #line 3317 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_96;
        
        #line default
        #line hidden
        
        
        #line 3324 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_97;
        
        #line default
        #line hidden
        
        
        #line 3331 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_98;
        
        #line default
        #line hidden
        
        
        #line 3338 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_99;
        
        #line default
        #line hidden
        
        
        #line 3349 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_100;
        
        #line default
        #line hidden
        
        
        #line 3350 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_101;
        
        #line default
        #line hidden
        
        
        #line 3351 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_102;
        
        #line default
        #line hidden
        
        
        #line 3357 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_103;
        
        #line default
        #line hidden
        
        
        #line 3358 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_104;
        
        #line default
        #line hidden
        
        
        #line 3367 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_105;
        
        #line default
        #line hidden
        
        
        #line 3383 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_106;
        
        #line default
        #line hidden
        
        
        #line 3389 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_107;
        
        #line default
        #line hidden
        
        
        #line 3395 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_108;
        
        #line default
        #line hidden
        
        
        #line 3401 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_109;
        
        #line default
        #line hidden
        
        
        #line 3402 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_110;
        
        #line default
        #line hidden
        
        
        #line 3403 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_111;
        
        #line default
        #line hidden
        
        
        #line 3404 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_112;
        
        #line default
        #line hidden
        
        
        #line 3407 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_113;
        
        #line default
        #line hidden
        
        
        #line 3408 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_114;
        
        #line default
        #line hidden
        
        
        #line 3411 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_115;
        
        #line default
        #line hidden
        
        
        #line 3412 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_116;
        
        #line default
        #line hidden
        
        
        #line 3415 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_117;
        
        #line default
        #line hidden
        
        
        #line 3416 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_118;
        
        #line default
        #line hidden
        
        
        #line 3419 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_119;
        
        #line default
        #line hidden
        
        
        #line 3420 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.Viewbox Group_120;
        
        #line default
        #line hidden
        
        
        #line 3423 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Shapes.Path Path_121;
        
        #line default
        #line hidden
        
        
        #line 3511 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
        internal System.Windows.Controls.TextBox Serial_Number_Box;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/ARF50-51_Configurator_V2;component/src/customcontrol_configurator/arf50_produ" +
                    "ct.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\SRC\CustomControl_Configurator\ARF50_Product.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.UserControl = ((VallaZa.ARF50_Product)(target));
            return;
            case 2:
            this.LayoutRoot = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 3:
            this.ARF50_Product_Canvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 4:
            this.Path = ((System.Windows.Shapes.Path)(target));
            return;
            case 5:
            this.Path_0 = ((System.Windows.Shapes.Path)(target));
            return;
            case 6:
            this.Path_1 = ((System.Windows.Shapes.Path)(target));
            return;
            case 7:
            this.ARF50 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 8:
            this.Group = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 9:
            this.Path_2 = ((System.Windows.Shapes.Path)(target));
            return;
            case 10:
            this.Group_3 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 11:
            this.Path_4 = ((System.Windows.Shapes.Path)(target));
            return;
            case 12:
            this.Path_5 = ((System.Windows.Shapes.Path)(target));
            return;
            case 13:
            this.Path_6 = ((System.Windows.Shapes.Path)(target));
            return;
            case 14:
            this.Path_7 = ((System.Windows.Shapes.Path)(target));
            return;
            case 15:
            this.Rectangle = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 16:
            this.Logo_Jaltazo = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 17:
            this.Texte = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 18:
            this.Group_8 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 19:
            this.Path_9 = ((System.Windows.Shapes.Path)(target));
            return;
            case 20:
            this.Path_10 = ((System.Windows.Shapes.Path)(target));
            return;
            case 21:
            this.Path_11 = ((System.Windows.Shapes.Path)(target));
            return;
            case 22:
            this.Path_12 = ((System.Windows.Shapes.Path)(target));
            return;
            case 23:
            this.Rectangle_13 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 24:
            this.Path_14 = ((System.Windows.Shapes.Path)(target));
            return;
            case 25:
            this.Path_15 = ((System.Windows.Shapes.Path)(target));
            return;
            case 26:
            this.Path_16 = ((System.Windows.Shapes.Path)(target));
            return;
            case 27:
            this.Path_17 = ((System.Windows.Shapes.Path)(target));
            return;
            case 28:
            this.Path_18 = ((System.Windows.Shapes.Path)(target));
            return;
            case 29:
            this.Path_19 = ((System.Windows.Shapes.Path)(target));
            return;
            case 30:
            this.Path_20 = ((System.Windows.Shapes.Path)(target));
            return;
            case 31:
            this.Path_21 = ((System.Windows.Shapes.Path)(target));
            return;
            case 32:
            this.Path_22 = ((System.Windows.Shapes.Path)(target));
            return;
            case 33:
            this.Path_23 = ((System.Windows.Shapes.Path)(target));
            return;
            case 34:
            this.Path_24 = ((System.Windows.Shapes.Path)(target));
            return;
            case 35:
            this.Path_25 = ((System.Windows.Shapes.Path)(target));
            return;
            case 36:
            this.Path_26 = ((System.Windows.Shapes.Path)(target));
            return;
            case 37:
            this.Path_27 = ((System.Windows.Shapes.Path)(target));
            return;
            case 38:
            this.Rectangle_28 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 39:
            this.Path_29 = ((System.Windows.Shapes.Path)(target));
            return;
            case 40:
            this.Path_30 = ((System.Windows.Shapes.Path)(target));
            return;
            case 41:
            this.Path_31 = ((System.Windows.Shapes.Path)(target));
            return;
            case 42:
            this.Path_32 = ((System.Windows.Shapes.Path)(target));
            return;
            case 43:
            this.Path_33 = ((System.Windows.Shapes.Path)(target));
            return;
            case 44:
            this.Path_34 = ((System.Windows.Shapes.Path)(target));
            return;
            case 45:
            this.Group_35 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 46:
            this.Path_36 = ((System.Windows.Shapes.Path)(target));
            return;
            case 47:
            this.Path_37 = ((System.Windows.Shapes.Path)(target));
            return;
            case 48:
            this.Rectangle_38 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 49:
            this.Path_39 = ((System.Windows.Shapes.Path)(target));
            return;
            case 50:
            this.Path_40 = ((System.Windows.Shapes.Path)(target));
            return;
            case 51:
            this.Path_41 = ((System.Windows.Shapes.Path)(target));
            return;
            case 52:
            this.Path_42 = ((System.Windows.Shapes.Path)(target));
            return;
            case 53:
            this.Path_43 = ((System.Windows.Shapes.Path)(target));
            return;
            case 54:
            this._2_sub_paths__9_points_ = ((System.Windows.Shapes.Path)(target));
            return;
            case 55:
            this.Path_44 = ((System.Windows.Shapes.Path)(target));
            return;
            case 56:
            this.Virgules = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 57:
            this.Path_45 = ((System.Windows.Shapes.Path)(target));
            return;
            case 58:
            this.Path_46 = ((System.Windows.Shapes.Path)(target));
            return;
            case 59:
            this.Path_47 = ((System.Windows.Shapes.Path)(target));
            return;
            case 60:
            this.Group_58 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 61:
            this.Output = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 62:
            this.Dig1_Output_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 63:
            this.Dig2_Output_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 64:
            this.Dig3_Output_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 65:
            this.Dig4_Output_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 66:
            this.Ana1_Output_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 67:
            this.Ana2_Output_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 68:
            this.Inversions = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 69:
            this.Dig_Output1_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 70:
            this.Dig_Output2_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 71:
            this.Dig_Output3_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 72:
            this.Dig_Output4_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 73:
            this.Ana_Output1_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 74:
            this.Ana_Output2_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 75:
            this.Ouputs_Label = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 76:
            this.Group_59 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 77:
            this.Path_60 = ((System.Windows.Shapes.Path)(target));
            return;
            case 78:
            this.Path_61 = ((System.Windows.Shapes.Path)(target));
            return;
            case 79:
            this.Path_62 = ((System.Windows.Shapes.Path)(target));
            return;
            case 80:
            this.Path_63 = ((System.Windows.Shapes.Path)(target));
            return;
            case 81:
            this.Path_64 = ((System.Windows.Shapes.Path)(target));
            return;
            case 82:
            this.Path_65 = ((System.Windows.Shapes.Path)(target));
            return;
            case 83:
            this.Path_66 = ((System.Windows.Shapes.Path)(target));
            return;
            case 84:
            this.Path_67 = ((System.Windows.Shapes.Path)(target));
            return;
            case 85:
            this.Path_68 = ((System.Windows.Shapes.Path)(target));
            return;
            case 86:
            this.Group_69 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 87:
            this.Path_70 = ((System.Windows.Shapes.Path)(target));
            return;
            case 88:
            this.Path_71 = ((System.Windows.Shapes.Path)(target));
            return;
            case 89:
            this.Path_72 = ((System.Windows.Shapes.Path)(target));
            return;
            case 90:
            this.Path_73 = ((System.Windows.Shapes.Path)(target));
            return;
            case 91:
            this.Path_74 = ((System.Windows.Shapes.Path)(target));
            return;
            case 92:
            this.Path_75 = ((System.Windows.Shapes.Path)(target));
            return;
            case 93:
            this.Path_76 = ((System.Windows.Shapes.Path)(target));
            return;
            case 94:
            this.Path_77 = ((System.Windows.Shapes.Path)(target));
            return;
            case 95:
            this.Path_78 = ((System.Windows.Shapes.Path)(target));
            return;
            case 96:
            this.Group_79 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 97:
            this.Path_80 = ((System.Windows.Shapes.Path)(target));
            return;
            case 98:
            this.Group_81 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 99:
            this.Path_82 = ((System.Windows.Shapes.Path)(target));
            return;
            case 100:
            this.Group_83 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 101:
            this.Path_84 = ((System.Windows.Shapes.Path)(target));
            return;
            case 102:
            this.Group_85 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 103:
            this.Path_86 = ((System.Windows.Shapes.Path)(target));
            return;
            case 104:
            this.Group_87 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 105:
            this.Path_88 = ((System.Windows.Shapes.Path)(target));
            return;
            case 106:
            this.Group_89 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 107:
            this.Path_90 = ((System.Windows.Shapes.Path)(target));
            return;
            case 108:
            this.Group_91 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 109:
            this.Input = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 110:
            this.Dig1_Input_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 111:
            this.Dig2_Input_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 112:
            this.Dig3_Input_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 113:
            this.Dig4_Input_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 114:
            this.Ana1_Input_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 115:
            this.Ana2_Input_Box = ((System.Windows.Shapes.Path)(target));
            return;
            case 116:
            this.Inversions_54 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 117:
            this.Dig_Input1_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 118:
            this.Dig_Input2_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 119:
            this.Dig_Input3_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 120:
            this.Dig_Input4_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 121:
            this.Ana_Input1_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 122:
            this.Ana_Input2_Status_Box = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 123:
            this.Inputs_Label = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 124:
            this.Group_92 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 125:
            this.Path_93 = ((System.Windows.Shapes.Path)(target));
            return;
            case 126:
            this.Path_94 = ((System.Windows.Shapes.Path)(target));
            return;
            case 127:
            this.Path_95 = ((System.Windows.Shapes.Path)(target));
            return;
            case 128:
            this.Path_96 = ((System.Windows.Shapes.Path)(target));
            return;
            case 129:
            this.Path_97 = ((System.Windows.Shapes.Path)(target));
            return;
            case 130:
            this.Path_98 = ((System.Windows.Shapes.Path)(target));
            return;
            case 131:
            this.Path_99 = ((System.Windows.Shapes.Path)(target));
            return;
            case 132:
            this.Path_100 = ((System.Windows.Shapes.Path)(target));
            return;
            case 133:
            this.Group_101 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 134:
            this.Path_102 = ((System.Windows.Shapes.Path)(target));
            return;
            case 135:
            this.Path_103 = ((System.Windows.Shapes.Path)(target));
            return;
            case 136:
            this.Path_104 = ((System.Windows.Shapes.Path)(target));
            return;
            case 137:
            this.Path_105 = ((System.Windows.Shapes.Path)(target));
            return;
            case 138:
            this.Path_106 = ((System.Windows.Shapes.Path)(target));
            return;
            case 139:
            this.Path_107 = ((System.Windows.Shapes.Path)(target));
            return;
            case 140:
            this.Path_108 = ((System.Windows.Shapes.Path)(target));
            return;
            case 141:
            this.Path_109 = ((System.Windows.Shapes.Path)(target));
            return;
            case 142:
            this.Group_110 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 143:
            this.Path_111 = ((System.Windows.Shapes.Path)(target));
            return;
            case 144:
            this.Group_112 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 145:
            this.Path_113 = ((System.Windows.Shapes.Path)(target));
            return;
            case 146:
            this.Group_114 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 147:
            this.Path_115 = ((System.Windows.Shapes.Path)(target));
            return;
            case 148:
            this.Group_116 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 149:
            this.Path_117 = ((System.Windows.Shapes.Path)(target));
            return;
            case 150:
            this.Group_118 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 151:
            this.Path_119 = ((System.Windows.Shapes.Path)(target));
            return;
            case 152:
            this.Group_120 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 153:
            this.Path_121 = ((System.Windows.Shapes.Path)(target));
            return;
            case 154:
            this.Serial_Number_Box = ((System.Windows.Controls.TextBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
