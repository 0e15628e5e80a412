using System;
using RenleRa.Json.Examples;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class JsonTests
    {
        // The JSON sample logs the list's count; the BSON sample logs the document in
        // base64, then the string read back from it.
        [Fact]
        public void SamplesLogWhatTheyRoundTrip()
        {
            Play.Fresh();
            new JNSimpleObjectSample().Sample();
            Assert.Equal(new[] { "4" }, Host.Log);

            Host.Log.Clear();
            new JNBsonSample().Sample();
            Assert.Equal(2, Host.Log.Count);
            byte[] document = Convert.FromBase64String(Host.Log[0]);
            Assert.Equal(document.Length, BitConverter.ToInt32(document, 0));
            Assert.Equal("Simple Object", Host.Log[1]);
        }
    }
}
