/*
 * Feeds each answer to the toast stub through console input, then checks Show's returned action
 * and the printed toast's duration and texts.
 */
using System;
using System.IO;
using TELRAVIK.UpdateWizard.Win8Util;
using Xunit;

namespace TELRAVIK.UpdateWizard.Tests
{
    public class UpdatesAvailableTests
    {
        [Theory]
        [InlineData("activate", "Run")]
        [InlineData("dismiss", "Ignored")]
        [InlineData("timeout", "Closed")]
        [InlineData("fail", "Error")]
        [InlineData("", "Closed")]
        public void ShowReturnsWhatTheUserDid(string answer, string expected)
        {
            StringWriter toast = new StringWriter();
            // Input is set before Show because the stub's answer thread reads it; empty input
            // raises no event.
            Console.SetIn(new StringReader(answer));
            Console.SetOut(toast);

            Assert.Equal(expected, new UpdatesAvailable().Show("Updates", "3 ready").ToString());
            Assert.Contains("<toast duration=\"long\"><text>Updates</text><text>3 ready</text></toast>", toast.ToString());
        }
    }
}
