/*
 * A pack that is activated with a key, reports whether it is installed, gives its licence and
 * raises Activated with itself.
 */
using System;

namespace Monetization.Packs
{
    public interface IPack
    {
        void Activate(string key);
        bool IsInstalled { get; }
        ILicense GetLicense();
        event Action<IPack> Activated;
    }
}
