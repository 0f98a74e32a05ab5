/*
 * Runs pirCtrl against a PirModule on a free loopback port, through a TcpClient stream wrapped in
 * a CIO. Each test calls Module first, because Open starts that module. Open then builds the form,
 * which loads the module's settings, and the test drives named controls. Tests check both control
 * texts and the module's hold array: alarm mode, high limit x 100, sensitivity, luminance, ON time
 * code and buzzer mode. Dispose closes the client and stops the listener after each test, and
 * parallel runs are off for the assembly.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOTRA
{
    //pirCtrl as a host joins it: CIO on a TcpClient to the module stand-in, started here on a free port
    public class pirCtrlTests : IDisposable
    {
        private PirModule module;
        private TcpClient client;
        private CIO io;
        private pirCtrl ctrl;

        private pirCtrl Open(string id, short protocol, short address = 1)
        {
            // Start(0) lets the system pick a free port and returns it, so each test gets its own
            // listener.
            client = new TcpClient("127.0.0.1", module.Start(0));
            io = new CIO(client.GetStream(), id, address, protocol);
            io.timeout = 200;
            ctrl = new pirCtrl(io, false);
            return ctrl;
        }

        private PirModule Module(string id, short protocol, bool pir = true, bool ac = false)
        {
            module = new PirModule(id, 1, protocol, 26.5f, 45f, pir, ac);
            return module;
        }

        private T Find<T>(string name) where T : Control
        {
            // Controls[name] searches only direct children by Name; a missing name gives null
            // rather than a control.
            return (T)ctrl.Controls[name];
        }

        public void Dispose()
        {
            client?.Close();
            module?.Stop();
        }

        [Fact]
        public void Open_LoadsSettingsAndAlarmConfig()
        {
            // Buzzer mode 3 sets both bits, so both cboBuzzer and cboSensorOut are expected at
            // index 1, and the limit 3050 is expected as "30.5".
            Module("PIR230", 0).hold = new short[] { 2, 3050, 7, 2, 5, 3 };
            Open("PIR230", 0);
            Assert.Equal(7, Find<ComboBox>("cboSensitivity").SelectedIndex);
            Assert.Equal(2, Find<ComboBox>("cboLux").SelectedIndex);
            Assert.Equal(5, Find<ComboBox>("cboRelayON").SelectedIndex);
            Assert.Equal(1, Find<ComboBox>("cboBuzzer").SelectedIndex);
            Assert.Equal(1, Find<ComboBox>("cboSensorOut").SelectedIndex);
            Assert.Equal(2, Find<ComboBox>("cboAlarmMode").SelectedIndex);
            Assert.Equal("30.5", Find<TextBox>("txtAlarmLimit").Text);
        }

        [Fact]
        public void UpdateIOStatus_ShowsValuesInputsAndRelay()
        {
            Module("PIR230", 0);
            Open("PIR230", 0).UpdateIOStatus(io);
            Assert.Equal("26.5", Find<Label>("lbAI").Text);
            Assert.Equal("45", Find<Label>("lbHumidityVal").Text);
            Assert.Equal("ON", Find<Label>("lbPIRStatus").Text);
            Assert.Equal("OFF", Find<Label>("lbACStatus").Text);
            Assert.Equal("Relay ON [PIR]", Find<CheckBox>("ckPirRelay").Text);
            // The module's hold[0] defaults to 0, so its alarm is disabled and no status text is
            // expected.
            Assert.Equal("", Find<Label>("lbAlarmStatus").Text);
        }

        [Fact]
        public void SetAlarm_WritesModeAndLimit()
        {
            Module("PIR230", 0).hold[0] = 1;
            Open("PIR230", 0);
            // With no mode selected, the module is expected to keep mode 1 while the limit becomes
            // 2500.
            Find<ComboBox>("cboAlarmMode").SelectedIndex = -1;
            Find<TextBox>("txtAlarmLimit").Text = "25";
            Find<Button>("btnSetAlarm").PerformClick();
            Assert.Equal(new short[] { 1, 2500 }, new short[] { module.hold[0], module.hold[1] });
            Find<ComboBox>("cboAlarmMode").SelectedIndex = 2;
            Find<Button>("btnSetAlarm").PerformClick();
            Assert.Equal(new short[] { 2, 2500 }, new short[] { module.hold[0], module.hold[1] });
            // 26.5 °C is over the 25 limit in latch mode, so the module latches on the next
            // exchange and the relay reports both PIR and temperature.
            ctrl.UpdateIOStatus(io);
            Assert.Equal("Alarm Latched", Find<Label>("lbAlarmStatus").Text);
            Assert.Equal("Relay ON [PIR + Temperature]", Find<CheckBox>("ckPirRelay").Text);
        }

        [Fact]
        public void Apply_WritesPIRSettings()
        {
            Module("PIR230", 0);
            Open("PIR230", 0);
            Find<ComboBox>("cboBuzzer").SelectedIndex = -1;
            Find<ComboBox>("cboSensorOut").SelectedIndex = 1;
            Find<Button>("btnPir").PerformClick();
            // With no buzzer selection, the expected buzzer mode stays 0; after the next click,
            // buzzer index 0 with sensor output 1 is expected to give 2, bit 1 only.
            Assert.Equal(0, module.hold[5]);
            Find<ComboBox>("cboSensitivity").SelectedIndex = 9;
            Find<ComboBox>("cboLux").SelectedIndex = 4;
            Find<ComboBox>("cboRelayON").SelectedIndex = 15;
            Find<ComboBox>("cboBuzzer").SelectedIndex = 0;
            Find<ComboBox>("cboSensorOut").SelectedIndex = 1;
            Find<Button>("btnPir").PerformClick();
            Assert.Equal(new short[] { 9, 4, 15, 2 }, new short[] { module.hold[2], module.hold[3], module.hold[4], module.hold[5] });
        }

        [Fact]
        public void ClearLatch_ClearsLatchedAlarm()
        {
            // pir is false, so the relay follows only the alarm. Latch mode with limit 25 latches
            // at 26.5 °C, and raising the limit to 30 does not clear the latch, so Alarm() is
            // still true before btnClearLatch.
            Module("PIR230", 0, false).hold = new short[] { 2, 2500, 5, 0, 0, 0 };
            Open("PIR230", 0);
            Find<TextBox>("txtAlarmLimit").Text = "30";
            Find<Button>("btnSetAlarm").PerformClick();
            Assert.True(module.Alarm());
            Find<Button>("btnClearLatch").PerformClick();
            ctrl.UpdateIOStatus(io);
            Assert.Equal("", Find<Label>("lbAlarmStatus").Text);
            Assert.Equal("Relay OFF", Find<CheckBox>("ckPirRelay").Text);
        }

        [Fact]
        public void PIR130_HidesPIR230FieldsAndSendsBuzzerOnly()
        {
            Module("PIR130", 0);
            Open("PIR130", 0).UpdateIOStatus(io);
            Assert.Equal("26.5", Find<Label>("lbAI").Text);
            // A PIR130 has only the °C channel. The expected buzzer mode 1 shows that the sensor
            // output index is not sent for it.
            Assert.False(Find<Label>("lbHumidityVal").Visible);
            Assert.False(Find<ComboBox>("cboSensorOut").Visible);
            Find<ComboBox>("cboBuzzer").SelectedIndex = 1;
            Find<ComboBox>("cboSensorOut").SelectedIndex = 1;
            Find<Button>("btnPir").PerformClick();
            Assert.Equal(1, module.hold[5]);
        }

        [Fact]
        public void SilentModule_LeavesTemperatureBlank()
        {
            Module("PIR230", 0);
            // Address 2 does not match the module's address 1, so the module never answers, each
            // read times out after 200 ms, and the temperature label stays empty.
            Open("PIR230", 0, 2).UpdateIOStatus(io);
            Assert.Equal("", Find<Label>("lbAI").Text);
        }

        [Fact]
        public void Modbus_OpenStatusSetAlarmApplyClearLatch()
        {
            Module("PIR230", 1).hold = new short[] { 1, 3050, 7, 2, 5, 3 };
            Open("PIR230", 1);
            Assert.Equal("30.5", Find<TextBox>("txtAlarmLimit").Text);
            Assert.Equal(1, Find<ComboBox>("cboAlarmMode").SelectedIndex);
            Assert.Equal(5, Find<ComboBox>("cboRelayON").SelectedIndex);
            ctrl.UpdateIOStatus(io);
            // In Modbus the label shows the raw register in hex and its value divided by 100:
            // 0x0A5A is 2650, so 26.50 °C, and 0x1194 is 4500, so 45.00 %RH.
            Assert.Equal("0A5A [026.50]", Find<Label>("lbAI").Text);
            Assert.Equal("1194 [045.00]", Find<Label>("lbHumidityVal").Text);
            Assert.Equal("Relay ON [PIR]", Find<CheckBox>("ckPirRelay").Text);

            Find<ComboBox>("cboAlarmMode").SelectedIndex = 2;
            Find<TextBox>("txtAlarmLimit").Text = "25";
            Find<Button>("btnSetAlarm").PerformClick();
            Assert.Equal(new short[] { 2, 2500 }, new short[] { module.hold[0], module.hold[1] });
            ctrl.UpdateIOStatus(io);
            Assert.Equal("Alarm Latched", Find<Label>("lbAlarmStatus").Text);
            // With the limit back at 30, 26.5 °C is no longer over it, so clearing the latch turns
            // the alarm off.
            Find<TextBox>("txtAlarmLimit").Text = "30";
            Find<Button>("btnSetAlarm").PerformClick();
            Find<Button>("btnClearLatch").PerformClick();
            Assert.False(module.Alarm());

            Find<ComboBox>("cboSensitivity").SelectedIndex = 9;
            Find<ComboBox>("cboBuzzer").SelectedIndex = 1;
            Find<ComboBox>("cboSensorOut").SelectedIndex = 0;
            Find<Button>("btnPir").PerformClick();
            Assert.Equal(new short[] { 9, 1 }, new short[] { module.hold[2], module.hold[5] });
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void RefusedValue_ReturnsNonZero(short protocol)
        {
            Module("PIR230", protocol);
            Open("PIR230", protocol);
            CmdDebug cmd = new CmdDebug("Set");
            // The module accepts sensitivity 0-9 only, so 10 gets "?01" in DCON or exception 3 in
            // Modbus, and hold[2] keeps its default 5.
            Assert.NotEqual(0, DIOProtocol.Set_PIR_Sensitivity(io, ref cmd, 10));
            Assert.Equal(5, module.hold[2]);
        }
    }
}
