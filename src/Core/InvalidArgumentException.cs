/*
 * Exception subtype that only passes its message on to Exception.
 */
using System;
namespace WPPStarter
{
    class InvalidArgumentException : Exception
    {
        public InvalidArgumentException(string message) : base(message)
        {
        }
    }
}
