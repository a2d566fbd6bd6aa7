/*
 * Shows a modal progress window for as long as a given worker thread runs. A second thread wakes
 * every 50 ms and runs a bar increment on the UI thread through Dispatcher.Invoke. When the worker
 * is no longer alive, that thread closes the window with DialogResult true. The Closing handler
 * cancels any other close, so the window closes only that way or through the abort handler, which
 * aborts both threads and returns false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;

namespace VallaZa
{
	/// <summary>
	/// Description for Progress_Window.
	/// </summary>
	public partial class Progress_Window : System.Windows.Window
	{
		private delegate void Handler_Progress_Bar();
		Handler_Progress_Bar _Handler;

		Thread _Running_Operation;
		Thread _Increment_Thread;

		public Progress_Window(string Operation_Label, Thread Running_Operation, Brush ProgressBarForeground = null)
		{
			// Required to initialize variables
			InitializeComponent();

			Set_Label(Operation_Label);
			if (ProgressBarForeground != null)
				Avancement_Box.Foreground = ProgressBarForeground;

			Init_Progress_Window();

			_Running_Operation = Running_Operation;
		}

		private void Init_Progress_Window()
		{
			_Handler = new Handler_Progress_Bar(Increment_Bar_Function);
			Closing += Handler_Catch_Closing_Event;

			_Increment_Thread = new Thread(Thread_Treatment);
			_Increment_Thread.Start();
		}

		public void Set_Label(string Operation_Description)
			{ Operation_Box.Content = Operation_Description; }

		/// <summary>
		/// Being a do-while loop, it advances the bar at least once before it checks whether the
		/// worker is still alive.
		/// </summary>
		private void Thread_Treatment()
		{
			do
			{
				Thread.Sleep(50);
				this.Dispatcher.Invoke(_Handler);
			} while (_Running_Operation.IsAlive);
			this.Dispatcher.Invoke(new Handler_Progress_Bar(Close_Window));
		}

		private void Increment_Bar_Function()
		{
			// The bar runs in a loop rather than showing real progress: with a range of 0 to 100
			// it climbs by 1 each tick and wraps back, so one sweep takes about 101 ticks, or
			// roughly 5 s.
			if (Avancement_Box.Value == Avancement_Box.Maximum)
				Avancement_Box.Value = Avancement_Box.Minimum;
			else
				Avancement_Box.Value += 1.0;
		}

		private void Handler_Catch_Closing_Event(object sender, System.ComponentModel.CancelEventArgs Args)
			{ Args.Cancel = true; }

		private void Handler_Abort_Treatment(object sender, RoutedEventArgs Args)
		{
			_Running_Operation.Abort();
			_Increment_Thread.Abort();
			// The cancelling handler is removed before Close; if it stayed attached, the window
			// would refuse to close.
			Closing -= Handler_Catch_Closing_Event;
			DialogResult = false;

			Close();
		}

		private void Close_Window()
		{
			Closing -= Handler_Catch_Closing_Event;
			DialogResult = true;
			Close();
		}
	}
}
