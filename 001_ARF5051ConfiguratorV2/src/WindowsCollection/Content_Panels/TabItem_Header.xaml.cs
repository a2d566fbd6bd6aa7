/*
 * Header for a custom tab item that shows a title label and closes its tab. The Title setter
 * stores the text and also shows it in the label. Pressing the mouse on the cross element calls
 * Close_Item on the TabItem_Custom given to the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace VallaZa
{
	/// <summary>
	/// Description for TabItem_Header.
	/// </summary>
	public partial class TabItem_Header : System.Windows.Controls.UserControl
	{
		private string _Title;
		private TabItem_Custom TabItemParent;
		public string Title
		{
			get { return _Title; }
			set
			{
				_Title		= value;
				Title_Box.Content	= value;
			}
		}

		public TabItem_Header(TabItem_Custom Container)
		{
			// Required to initialize variables
			InitializeComponent();

			// MouseDown fires for a press of any mouse button, not for a full click, so the tab
			// closes as soon as the button goes down.
			this.Cross_Container.MouseDown += new MouseButtonEventHandler(Handler_Fermeture);
			this.TabItemParent = Container;
		}

		void Handler_Fermeture(object sender, MouseButtonEventArgs Args)
			{ TabItemParent.Close_Item(); }
	}
}
