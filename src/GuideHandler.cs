/*
 * Keeps one guide window in response to GuideCommand's static topic event. The first request, or
 * any request after the window has closed, creates and shows a new Form_Guide; later requests
 * reuse the open one. The subscription made in the constructor is never removed, so every
 * GuideHandler instance keeps handling the event.
 */
using Norrarel.Guide;
using System.Windows.Forms;




namespace Norrarel
{
    public class GuideHandler
    {
        private int _guidecount = 0;
        private Form_Guide formguide;

        public GuideHandler()
        {
            GuideCommand.ShowGuideTopicEvent += new GuideCommand.ShowGuideTopic(GuideCommand_ShowGuideTopicEvent);
        }

        private void GuideCommand_ShowGuideTopicEvent(Topic topic)
        {
            if (_guidecount == 0 || formguide == null)
            {
                formguide = new Form_Guide();
                formguide.Show();
                formguide.FormClosed += new FormClosedEventHandler(formguide_FormClosed);
                _guidecount++;
                formguide.ShowGuideTopic(topic);
            }
            else
            {
                if (formguide != null)
                {
                    formguide.BringToFront();
                    // Setting TopMost on and then off raises the window above others without
                    // leaving it pinned on top.
                    formguide.TopMost = true;
                    formguide.TopMost = false;
                    formguide.ShowGuideTopic(topic);
                }
            }
        }

        void formguide_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as Form_Guide).Dispose();
            _guidecount--;
        }
    }
}
