/*
 * Exception for ISP failures; the three-argument form builds messages like "[P 0 1] , expected
 * response = '0' , received response = '8'", and the two-argument form brackets the command before
 * the message.
 */
using System;
using System.Runtime.Serialization;

namespace CynoMex
{

    public class ISPCommandException : Exception, ISerializable
    {
        public ISPCommandException(string arg0)
            : base("ISP Command Exception : " + arg0)
        {}

        public ISPCommandException(string ISPCommand, string msg)
            : base("[" + ISPCommand + "] " + msg)
        { }

        public ISPCommandException(string ISPCommand, string expectedResponse, string receivedResponse)
            : this(ISPCommand, ", expected response = '" + expectedResponse + "' , received response = '" + receivedResponse + "'")
        { }
    }

}
