// Stand-in of GP's web-client extension API (Microsoft.Dynamics.GP.Web.Silverlight), written from 004's callers.
using System;

namespace Microsoft.Dynamics.GP.Web.Silverlight.Extensions
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExtensionInformationAttribute : Attribute
    {
        public ExtensionInformationAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
