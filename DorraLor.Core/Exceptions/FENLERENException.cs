using System;

namespace DorraLor.Core.Exceptions
{
    /// <summary>
    /// Application error raised by the suite's programs, with a message meant for the user.
    /// </summary>
    [Serializable]
    public class FENLERENException : Exception
    {
        public FENLERENException(string message)
            : base(message)
        {
        }

        public FENLERENException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
