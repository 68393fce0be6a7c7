/*
 * Wraps a DateTime as given, without checking or converting its Kind.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class UTCDateTime
    {
        private DateTime m_DateTime;

        public UTCDateTime(DateTime inDateTime)
        {
            m_DateTime = inDateTime;
        }

        public DateTime DateTime { get { return m_DateTime; } }
    }
}
