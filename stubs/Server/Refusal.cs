// Part of the REST server stand-in: thrown by a route to answer with an error status and
// {"error": message}.
using System;

namespace Client.Server
{
    public class Refusal : Exception
    {
        public Refusal(int status, string message)
            : base(message)
        {
            Status = status;
        }

        public int Status { get; private set; }
    }
}
