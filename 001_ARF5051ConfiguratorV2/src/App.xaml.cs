/*
 * Application class with an empty constructor; startup is declared elsewhere.
 */
using System.Windows;

namespace VallaZa
{
	public partial class App : Application
	{
#region ------------------------------------- INITIALIZATION -----------------------------------------


		public App()
		{
		}
		#endregion
	}
}
