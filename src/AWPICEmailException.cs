using System;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmailInterface
{
    /// <summary>Thrown when an AWPICEmail message can't be sent.</summary>
    public class AWPICEmailException : Exception
    {
        /// <summary>Creates the exception with its message.</summary>
        public AWPICEmailException(String message) : base(message)
        {
        }
    }
}
