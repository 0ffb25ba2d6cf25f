/*
 * Carries no data; only the raising of the event itself matters.
 */
using System;

namespace Common.EventArguments
{
    class TopologyDiscoveryEnded : EventArgs
    {
        public TopologyDiscoveryEnded()
            : base()
        {

        }
    }
}
