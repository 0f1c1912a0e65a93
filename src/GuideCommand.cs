/*
 * Broadcasts a request to show a guide Topic to every handler subscribed to one static event.
 */
using System.Runtime.CompilerServices;

namespace Norrarel
{
    public static class GuideCommand
    {

        public delegate void ShowGuideTopic(Topic topic);
        static ShowGuideTopic dg;
        public static event ShowGuideTopic ShowGuideTopicEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dg += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dg -= value;
            }
        }

        public static void ShowTopic(Topic Topic)
        {
            // With no subscribers, the request is dropped without effect.
            if (dg != null) { dg(Topic); };
        }

    }
}
