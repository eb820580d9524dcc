/*
 * Starts the app as the head does, on the stand-in phone, and drives it with the phone's
 * commands; Screen is what the phone shows after the last command.
 */
using System;
using System.IO;
using AlvaLor.Head;
using PhonePlatform;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlvaLor.Tests
{
    public class Phone
    {
        private readonly StringWriter output = new StringWriter();

        public PhoneActivity Activity { get; }

        public Phone()
        {
            Activity = MainActivity.Start(output);
        }

        /// <summary>Runs the commands, each of which must be accepted; returns the screen and anything printed meanwhile.</summary>
        public string Do(params string[] commands)
        {
            var printed = new StringWriter();
            var console = Console.Out;
            Console.SetOut(printed);
            try
            {
                foreach (var command in commands)
                {
                    output.GetStringBuilder().Clear();
                    Activity.Execute(command);
                    Assert.DoesNotContain("error:", output.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            output.GetStringBuilder().Clear();
            Activity.Show();
            return printed + output.ToString();
        }
    }
}
