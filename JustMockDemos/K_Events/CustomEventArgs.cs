/*
 * Event data holding a name that is set only through the constructor.
 */
using System;

namespace JustMockDemos.K_Events
{
    public class CustomEventArgs : EventArgs
    {
        public string Name { get; private set; }

        public CustomEventArgs(string name) {
            Name = name;
        }
    }
}
