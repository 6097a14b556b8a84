/*
 * Exception thrown when no language resource file can be found, with an optional message and inner
 * exception.
 */
using System;

namespace pub_lib.exceptions
{
    class ResouceFileNotFoundException : Exception
    {
        public ResouceFileNotFoundException()
        {
        }

        public ResouceFileNotFoundException(string message)
            : base(message)
        {
        }

        public ResouceFileNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
