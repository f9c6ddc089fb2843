/*
 * Carries the outcome of a mapping set save to event handlers: the mapping set id, which must not
 * be negative, and the completeMapping flag given by whoever raises the event.
 */
using System;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
    public class AfterSaveMappingSetEventArgs : EventArgs
    {
        private readonly bool _completeMapping;

        private readonly long _mappingSetId;

        public AfterSaveMappingSetEventArgs(long mappingSetId, bool completeMapping)
        {
            // Zero is accepted; only negative ids throw, and the exception names the offending
            // parameter.
            if (mappingSetId < 0)
            {
                throw new ArgumentException("mappingSetId is negative", "mappingSetId");
            }

            _mappingSetId = mappingSetId;
            _completeMapping = completeMapping;
        }

        public bool CompleteMapping
        {
            get
            {
                return _completeMapping;
            }
        }

        public long MappingSetId
        {
            get
            {
                return _mappingSetId;
            }
        }
    }
}
