// Stand-in for the maker's Common library: an id of this machine.
using System;

namespace Common.Tools.HashCalculators
{
    public interface IHashCalculator
    {
        Guid GetHash();
    }
}
