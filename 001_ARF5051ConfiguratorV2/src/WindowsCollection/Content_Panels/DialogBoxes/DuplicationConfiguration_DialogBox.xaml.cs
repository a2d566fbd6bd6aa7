/*
 * Lets the user choose which products should receive a copy of one source product's configuration.
 * Every product in the given collection except the source becomes a row with a label and an accept
 * flag. Rows start selected when the product's state is ordered before CREATED. The select-all and
 * unselect-all buttons rewrite every row. After the dialog closes, the caller reads
 * Product_To_Duplicate, and DialogResult is true for Duplicate and false for Cancel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace VallaZa
{
	/// <summary>
	/// Description for DuplicationConfiguration_DialogBox.
	/// </summary>
	public partial class DuplicationConfiguration_DialogBox : System.Windows.Window
	{
		/// <summary>
		/// Built anew on each read from the rows' current accept flags, in list order; it is empty
		/// when no row is accepted.
		/// </summary>
		public List<Product_Icon> Product_To_Duplicate
		{
			get
			{
				List<Product_Icon> Product_Icon_List = new List<Product_Icon>();
				foreach (Product_Item_Structure Product_Item in Product_Target_Box.Items)
				{
					if (Product_Item.Accept_Duplicate)
						Product_Icon_List.Add(Product_Item.Product_Target);
				}
				return Product_Icon_List;
			}
		}

		/// <summary>
		/// A struct, so an item taken from the list is a copy; changing its flag has no effect
		/// until the copy is stored back in the list.
		/// </summary>
		private struct Product_Item_Structure
		{
			public string Product_Label
			{
				get;
				set;
			}
			public bool Accept_Duplicate
			{
				get;
				set;
			}
			public Product_Icon Product_Target;
		}

		public DuplicationConfiguration_DialogBox(Product_Icon Product_Source, ObservableCollection<Product_Icon> Product_List)
		{
			// Required to initialize variables
			InitializeComponent();

			Init_Boxes_Event();

			Product_Source_Box.Text = Product_Source.Icon_Label;
			Init_List_Item(Product_Source,Product_List);
		}

		private void Init_Boxes_Event()
		{
			SelectAll_Button.Click		+= new RoutedEventHandler(Handler_Select_All_Treatment);
			UnselectAll_Button.Click	+= new RoutedEventHandler(Handler_Unselect_All_Treatment);

			Cancel_Button.Click			+= new RoutedEventHandler(Handler_Cancel_Treatment);
			Duplicate_Button.Click		+= new RoutedEventHandler(Handler_Duplicate_Treatment);
		}

		private void Init_List_Item(Product_Icon Product_Source, ObservableCollection<Product_Icon> Product_List)
		{
			foreach (Product_Icon TargetProduct in Product_List)
			{
				// Equals here uses Product_Icon's own equality (reference equality unless that
				// class overrides it) to leave out the source product.
				if (!TargetProduct.Equals(Product_Source))
				{
					// The accept flag relies on the order in which the Actualization_State values
					// are declared: any state declared before CREATED starts accepted.
					Product_Target_Box.Items.Add(new Product_Item_Structure
					{
						Product_Label		= TargetProduct.Icon_Label,
						Accept_Duplicate	= TargetProduct.Product_State < Actualization_State.CREATED /* If the duplicated product have a configuration, this one accepted the duplication */,
						Product_Target		= TargetProduct
					});
				}
			}
		}

		private void Handler_Select_All_Treatment(object sender, RoutedEventArgs Args)
		{
			// Each row is copied, changed and then assigned back at the same index, because the
			// items are value copies and this replacement is what makes the list show the new
			// flag.
			for (int Index_i = 0; Index_i < Product_Target_Box.Items.Count; Index_i++)
			{
				Product_Item_Structure Temp_item = (Product_Item_Structure)Product_Target_Box.Items[Index_i];
				Temp_item.Accept_Duplicate = true;
				Product_Target_Box.Items[Index_i] = Temp_item;
			}
		}

		private void Handler_Unselect_All_Treatment(object sender, RoutedEventArgs Args)
		{
			for (int Index_i = 0; Index_i < Product_Target_Box.Items.Count; Index_i++)
			{
				Product_Item_Structure Temp_item	= (Product_Item_Structure)Product_Target_Box.Items[Index_i];
				Temp_item.Accept_Duplicate			= false;
				Product_Target_Box.Items[Index_i]	= Temp_item;
			}
		}

		/// <summary>
		/// Setting DialogResult to false makes ShowDialog return false to the caller, which then
		/// ignores the selection.
		/// </summary>
		private void Handler_Cancel_Treatment(object sender, RoutedEventArgs Args)
		{
			DialogResult = false;

			Close();
		}

		private void Handler_Duplicate_Treatment(object sender, RoutedEventArgs Args)
		{
			DialogResult = true;

			Close();
		}

	}
}
