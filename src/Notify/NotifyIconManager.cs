/*
 * Routes tooltip requests raised through the static Commons.ShowToolTipEvent to a balloon on the
 * tray icon that was passed in at construction.
 */
namespace Norrarel.Notify
{
    public class NotifyIconManager
    {
        private System.Windows.Forms.NotifyIcon _NotifyIcon;
        public NotifyIconManager(ref System.Windows.Forms.NotifyIcon notifyIcon)
        {
            _NotifyIcon = notifyIcon;
            // Each instance subscribes here, so every instance that is built shows the balloon on
            // its own icon whenever the event fires.
            Commons.ShowToolTipEvent += new Commons.ShowToolTipDelegate(Commons_ShowToolTipEvent);
        }

        void Commons_ShowToolTipEvent(int Duration, string Title, string Text, System.Windows.Forms.ToolTipIcon Icon)
        {
            ShowBaloon(Duration, Title, Text, Icon);
        }

        public void ShowBaloon(int Duration,string Title,string Text, System.Windows.Forms.ToolTipIcon Icon)
        {
            _NotifyIcon.ShowBalloonTip(Duration, Title, Text, Icon);
        }
    }
}
