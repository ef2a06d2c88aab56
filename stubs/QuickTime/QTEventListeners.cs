// Stand-in for the QuickTime type library's event listener list (not the real QuickTime).
using System.Collections.Generic;

namespace QTOLibrary
{
    /// <summary>
    /// The event ids a movie raises.
    /// </summary>
    public class QTEventListeners
    {
        private readonly HashSet<QTEventIDsEnum> eventIds = new HashSet<QTEventIDsEnum>();

        internal QTEventListeners()
        {
        }

        /// <summary>
        /// Makes the movie raise eventId. The class, phase and target are not used.
        /// </summary>
        public void Add(QTEventClassesEnum eventClass, QTEventIDsEnum eventId, int phase, object target)
        {
            lock (eventIds)
            {
                eventIds.Add(eventId);
            }
        }

        internal bool Contains(QTEventIDsEnum eventId)
        {
            lock (eventIds)
            {
                return eventIds.Contains(eventId);
            }
        }
    }
}
