/*
 * Checks that after a module has been switched to operation mode with start, a new attempt to
 * enter processor configuration mode ends in a TimeoutException.
 */
using System;
using Xunit;

namespace ES920LRx_SettingTool.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void ModuleThatDoesNotAnswerEndsInTheTimeout()
        {
            using (var modules = new ModuleStandIn())
            using (var port = new SerialPort_ES920LR(modules.Plug("LR")))
            {
                port.Open();
                port.EnterProcessorConfigurationMode();
                port.WriteLine("start");
                // Waiting for OK makes sure start was acknowledged before Check reads the mode.
                port.ReadTo("OK");
                // オペレーションモードのモジュールは空行に応答しない
                Assert.Equal("Operation Mode", port.Check());
                Assert.Throws<TimeoutException>(() => port.EnterProcessorConfigurationMode());
            }
        }
    }
}
