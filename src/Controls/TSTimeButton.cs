/*
 * A help button that counts down to re-enabling itself. SetWaitTime with a positive count disables
 * the button, starts a one-second timer and shows the remaining time in TimeText. Each tick lowers
 * the count by one and sends it back through SetWaitTime on the UI thread. At zero the timer
 * stops, the button is enabled again and the text is cleared. A negative count stops the timer and
 * leaves the button disabled.
 */
using System;
using System.Text;
using System.Timers;
using System.Windows;

namespace CYSAREX.ControlLib.Controls
{
    public class TSTimeButton : TSButton
    {

        public string TimeText
        {
            get { return (string)GetValue(TimeTextProperty); }
            set { SetValue(TimeTextProperty, value); }
        }

        public static readonly DependencyProperty TimeTextProperty = DependencyProperty.Register("TimeText", typeof(string), typeof(TSTimeButton), new PropertyMetadata(TimeTextChangeEvent));
        protected static void TimeTextChangeEvent(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var c = sender as TSTimeButton;
            if (c != null)
                c.OnTimeTextChanged(e);
        }
        /// <summary>
        /// Empty hook that runs on every TimeText change, for subclasses to override.
        /// </summary>
        protected virtual void OnTimeTextChanged(DependencyPropertyChangedEventArgs e)
        {

        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread, not the UI thread, hence the
        /// dispatching below.
        /// </summary>
        Timer _timer = new System.Timers.Timer();
        public TSTimeButton()
		{
            _timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
			_timer.Interval = 1000;
		}

		private long _waitSeconds = 0;
		private void Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// The count is read and lowered on the UI thread, where SetWaitTime writes it. A tick
			// that arrives after the timer was stopped or the count reached zero is ignored.
			Helpers.DispatcherHelper.UIThreadBeginInvoke(new Action(() =>
			{
				if (_timer.Enabled && _waitSeconds > 0)
					SetWaitTime(--_waitSeconds);
			}));
		}

		/// <summary>
		/// The body is queued on the UI thread, so calls from any thread take effect in the order
		/// they were queued.
		/// </summary>
		public void SetWaitTime(long seconds)
		{
            Helpers.DispatcherHelper.UIThreadBeginInvoke(new Action(() =>
            {
                if (seconds < 0)
                {
                    _timer.Stop();
                    this.IsEnabled = false;
                    this.TimeText = "";
                    return;
                }
                if (seconds == 0)
                {
                    _timer.Stop();
                    this.IsEnabled = true;
                    this.TimeText = "";
                    return;
                }
                // A running countdown is only retargeted: the new count replaces the old one
                // without restarting the timer.
                if (!_timer.Enabled)
                {
                    this.IsEnabled = false;
                    _timer.Start();
                }
                _waitSeconds = seconds;
                this.TimeText = ConvertTimeString(_waitSeconds);
            }),System.Windows.Threading.DispatcherPriority.Normal);
		}

		/// <summary>
		/// Formats seconds as hours:minutes:seconds with no padding, dropping leading zero parts,
		/// inside an opening ASCII parenthesis and a closing full-width one. For 3725, hours 1,
		/// remainder 125, minutes 2, seconds 5 give "(1:2:5）"; 3605 gives "(1:0:5）" and 65 gives
		/// "(1:5）".
		/// </summary>
		private string ConvertTimeString(long totalSeconds)
		{
			StringBuilder sb = new StringBuilder();
			var hours = totalSeconds / 3600;
			if (hours > 0)
				sb.Append(string.Format("{0}:", hours));
			var secondsInHour = totalSeconds % 3600;
			var minutes = secondsInHour / 60;
			if (minutes > 0 || hours > 0)
				sb.Append(string.Format("{0}:", minutes));
			var seconds = secondsInHour % 60;
			sb.Append(seconds.ToString());
			return string.Format("({0}）", sb);
		}

    }
}
