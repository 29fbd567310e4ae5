/*
 * Dongle with an initialize step, an ID, a DongleType, and equality comparison with other dongles.
 */
using System;
using Client.Security.Portable.Enums;

namespace Client.Security.Portable.Interfaces
{
    public interface IDongle : IEquatable<IDongle>
    {
        void Initialize();
        bool IsInitialized { get; }
        string GetId();
        DongleType Type { get; }
    }
}
