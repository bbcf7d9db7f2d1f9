// Stand-in for the iOS host's Foundation: only what AppDelegate.cs uses.
using System;

namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class NSDictionary
    {
    }
}
