// Stand-in for the QuickTime type library's event object (not the real QuickTime).
using System.Collections.Generic;

namespace QTOLibrary
{
    /// <summary>
    /// The parameters of one raised event.
    /// </summary>
    public class QTEventObject
    {
        private readonly Dictionary<QTEventObjectParametersEnum, object> parameters = new Dictionary<QTEventObjectParametersEnum, object>();

        internal QTEventObject(QTEventObjectParametersEnum parameter, object value)
        {
            parameters.Add(parameter, value);
        }

        /// <summary>
        /// The parameter's value, or null when the event does not carry it.
        /// </summary>
        public object GetParam(QTEventObjectParametersEnum parameter)
        {
            object value;
            return parameters.TryGetValue(parameter, out value) ? value : null;
        }
    }
}
