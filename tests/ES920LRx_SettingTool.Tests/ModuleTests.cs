using System;
using System.Collections.Generic;
using Xunit;

namespace ES920LRx_SettingTool.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void EachSeriesModuleIsFoundInStartUpModeAndReadBackInConfigurationMode()
        {
            using (var modules = new ModuleStandIn())
            {
                ReadBack(new SerialPort_ES920LR(modules.Plug("LR")), "LORA > ");
                ReadBack(new SerialPort_ES920LR2(modules.Plug("LR2")), " > ");
                ReadBack(new SerialPort_ES920LR3(modules.Plug("LR3")), " > ");
            }
        }

        // パラメータ設定画面の読出しと同じ手順: モード確認、コンフィグモード移行、show、version
        private static void ReadBack(dynamic port, string prompt)
        {
            using (port)
            {
                port.Open();
                Assert.Equal("Initial Mode", port.Check());
                port.EnterConfigurationMode();
                port.WriteLine("");
                port.ReadTo(prompt);
                port.WriteLine("show");
                var values = new Dictionary<string, string>();
                foreach (string line in ((string)port.ReadTo(prompt)).Split(new[] { "\r\n" }, StringSplitOptions.None))
                {
                    if (line.Contains(":")) values.Add(line.Split(':')[0].Trim(), line.Split(':')[1].Trim());
                }
                Assert.Equal("EndDevice", values["Node"]);
                Assert.Equal("0001", values["Own Node ID"]);
                Assert.Equal(new string('0', 32), values["AES Key"]);
                Assert.Equal("Terminal Mode", port.Check());
                port.WriteLine("version");
                Assert.StartsWith("Ver", ((string)port.ReadTo(prompt)).Split(new[] { "\r\n" }, StringSplitOptions.None)[1]);
            }
        }

        [Fact]
        public void ModuleThatDoesNotAnswerEndsInTheTimeout()
        {
            using (var modules = new ModuleStandIn())
            using (var port = new SerialPort_ES920LR(modules.Plug("LR")))
            {
                port.Open();
                port.EnterProcessorConfigurationMode();
                port.WriteLine("start");
                port.ReadTo("OK");
                // オペレーションモードのモジュールは空行に応答しない
                Assert.Equal("Operation Mode", port.Check());
                Assert.Throws<TimeoutException>(() => port.EnterProcessorConfigurationMode());
            }
        }
    }
}
