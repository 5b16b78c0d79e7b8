/*
 * Holds one timestamped position reading; properties stay settable after construction.
 */
using System;

namespace JalteLio
{
    public record PositionDataRecord
    {
        public DateTime CurrentTime { get; set; }

        public double Value { get; set; }
    }
}
