/*
 * Exercises the gateway jobs end to end against 127.0.0.1. Most tests first build the shared
 * Scenario configuration and press Finish, which writes Gateway.icd and GatewayConfig.toml into
 * Gateway_Configuration. Each test then drives one dialog and checks what it shows and what
 * reached the gateway side. Each dialog's actions are handed over before the menu item or button
 * that opens it is clicked, and the actions copy results into captured locals. The assertions
 * therefore run after the dialog has closed. Files reach the gateway's upload folder either
 * through the Upload dialog or directly through PlaceOnGateway.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using IEC61850_Utility;
using Xunit;
using static Config_Utility.Tests.MainWindowTests;

namespace Config_Utility.Tests
{
    /// <summary>
    /// Jobs 10 to 15, against the gateway stand-in on 127.0.0.1: generate, upload, get config
    /// from module, network, set time, test.
    /// </summary>
    public class GatewayTests
    {
        /// <summary>
        /// Presses Finish and requires both generated files to exist afterwards. The paths are
        /// relative to the working directory, so every later read of Gateway_Configuration in a
        /// test depends on this having run first.
        /// </summary>
        private static void Finish(Form1 form)
        {
            Ui.Click(form, "BTN_Finish");
            Assert.True(File.Exists("Gateway_Configuration/Gateway.icd"));
            Assert.True(File.Exists("Gateway_Configuration/GatewayConfig.toml"));
        }

        /// <summary>
        /// Copies one generated file straight into the upload folder under the gateway root,
        /// bypassing the Upload dialog. The folder is created when absent, and the true argument
        /// overwrites an earlier copy, so a test can start from a gateway that already holds the
        /// file.
        /// </summary>
        private static void PlaceOnGateway(string file)
        {
            Directory.CreateDirectory(Path.Combine(Ui.GatewayRoot, "upload"));
            File.Copy("Gateway_Configuration/" + file, Path.Combine(Ui.GatewayRoot, "upload", file), true);
        }

        [Fact]
        public void Finish_WritesIcdFromTheForm()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                Scenario.Build(form);
                Finish(form);
                XmlDocument icd = new XmlDocument();
                icd.Load("Gateway_Configuration/Gateway.icd");
                XmlNamespaceManager ns = new XmlNamespaceManager(icd.NameTable);
                // SCL elements live in the IEC 61850 SCL namespace, so every XPath step needs a
                // prefix bound to it; unprefixed names would match nothing.
                ns.AddNamespace("s", "http://www.iec.ch/61850/2003/SCL");
                // The name and address typed by ApplyGateway inside Scenario.Build come out as the
                // IED name and the IP parameter.
                Assert.Equal("GW", icd.SelectSingleNode("//s:IED/@name", ns).Value);
                Assert.Equal("127.0.0.1", icd.SelectSingleNode("//s:P[@type='IP']", ns).InnerText);
                // One LN per node added in Scenario.Build, in the order added, then LPHD. The Q
                // prefix of the MMXU node is not part of lnClass.
                Assert.Equal(new[] { "MMXU", "GGIO", "XCBR", "MMTR", "MSQI", "LPHD" },
                    icd.SelectNodes("//s:LDevice/s:LN/@lnClass", ns).Cast<XmlNode>().Select(n => n.Value));
                // Mod, Beh and Health are filtered out so that only the objects Scenario added are
                // compared. They carry the instance suffix 1 and keep the order Hz, PhV, PPV.
                Assert.Equal(new[] { "Hz1", "PhV1", "PPV1" }, icd.SelectNodes("//s:LNodeType[@id='QMMXU1']/s:DO/@name", ns).Cast<XmlNode>()
                    .Select(n => n.Value).Where(n => n != "Mod" && n != "Beh" && n != "Health"));
                // Six FCDA entries, one for each source row Scenario moved into DS1.
                Assert.Equal(6, icd.SelectNodes("//s:DataSet[@name='DS1']/s:FCDA", ns).Count);
                // RP1 was created with the reason-for-inclusion box checked, which shows up as
                // reasonCode true; dataSet is expected false.
                XmlNode options = icd.SelectSingleNode("//s:ReportControl[@name='RP1']/s:OptFields", ns);
                Assert.Equal("true", options.Attributes["reasonCode"].Value);
                Assert.Equal("false", options.Attributes["dataSet"].Value);
                // The PhV object brings a WYE type whose phsA sub-object refers to a CMV type, and
                // the Mod enumeration has ordinal 5 named off.
                Assert.NotNull(icd.SelectSingleNode("//s:DOType[@id='myWYE']/s:SDO[@name='phsA'][@type='myCMV']", ns));
                Assert.NotNull(icd.SelectSingleNode("//s:EnumType[@id='Mod']/s:EnumVal[@ord='5'][.='off']", ns));
            });
        }

        [Fact]
        public void Upload_SendsGeneratedFiles_RefusesBadIpAndMissingFiles()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                // Captured by the dialog action so the status text can be checked after the dialog
                // closes; the second upload run overwrites the first run's value.
                string status = null;
                // The same action serves both menu clicks. The first upload uses a valid address,
                // and its status text is kept. The second uses an octet of 300, which must be
                // refused with a message and must not replace the kept status.
                Action<Upload_Form> upload = dialog =>
                {
                    Ui.Type(dialog, "TB_IP", "127.0.0.1");
                    Ui.Click(dialog, "BTN_Upload");
                    status = Ui.Find<TextBox>(dialog, "TB_Status").Text;
                    Ui.Type(dialog, "TB_IP", "127.0.0.300");
                    Ui.Click(dialog, "BTN_Upload");
                    dialog.Close();
                };
                Ui.OnDialog(upload);
                Ui.Menu(form, "uploadToolStripMenuItem");
                // Before Finish has run nothing is generated, so the first upload's status reports
                // missing files.
                Assert.Contains("missing", status);

                Scenario.Build(form);
                Finish(form);
                Ui.OnDialog(upload);
                Ui.Menu(form, "uploadToolStripMenuItem");
                // After Finish the status ends with OK! and a CRLF. Each of the two dialog runs
                // gave one bad-address message, two in all.
                Assert.EndsWith("OK!\r\n", status);
                Assert.Equal(new[] { "Not a valid IP address!!", "Not a valid IP address!!" }, Ui.Messages);
                // Upload must deliver each generated file unchanged into the gateway's upload
                // folder.
                foreach (string file in new[] { "Gateway.icd", "GatewayConfig.toml" })
                {
                    Assert.Equal(File.ReadAllText("Gateway_Configuration/" + file), File.ReadAllText(Path.Combine(Ui.GatewayRoot, "upload", file)));
                }
            });
        }

        [Fact]
        public void GetConfigFromModule_RestoresTheGeneratedConfiguration()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                Scenario.Build(form);
                // Taken before Finish so it can later be compared with a fresh window that loads
                // the configuration back from the module.
                Snapshot before = Snapshot.Of(form);
                Finish(form);
                // Only the TOML is placed on the gateway; restoring the form needs nothing else.
                PlaceOnGateway("GatewayConfig.toml");
                // A new window is opened after closing this one, so every value compared below
                // must come from the fetched file and not from leftover form state.
                form.Close();

                Form1 fresh = Ui.MainWindow();
                Ui.Click(fresh, "Btn_GetConfigFromModule");
                // With the octet boxes still empty the request is refused with exactly one
                // message.
                Assert.Equal(new[] { "Not a valid IP address!!" }, Ui.Messages);
                // The four octet boxes together spell 127.0.0.1.
                Ui.Type(fresh, "TB_IP1", "127");
                Ui.Type(fresh, "TB_IP2", "0");
                Ui.Type(fresh, "TB_IP3", "0");
                Ui.Type(fresh, "TB_IP4", "1");
                Ui.Click(fresh, "Btn_GetConfigFromModule");
                Assert.EndsWith("OK!\r\n", Ui.Find<TextBox>(fresh, "textBox_SFTPStatus").Text);
                Assert.True(File.Exists("ModuleConfig/127_0_0_1.toml"));
                before.AssertSame(Snapshot.Of(fresh));
                // Loading clears the empty object list first, which warns; nothing else is said.
                Assert.All(Ui.Messages.Skip(1), m => Assert.Equal("There are no object to delete.", m));
            });
        }

        [Fact]
        public void Network_ReadsSetsSavesAndReboots_WrongMaskRefusedBeforeSending()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                // The settings file is deleted first, so the IP[2] line checked at the end can
                // only come from this test's Save.
                string settings = Path.Combine(Ui.GatewayRoot, "network.conf");
                File.Delete(settings);
                string readBack = null;
                // Walks the dialog through connect, two refused SetAll attempts, one accepted
                // SetAll, Save and Reboot. It then reconnects to read back what the gateway
                // reports.
                Ui.OnDialog<Network_Form>(dialog =>
                {
                    Ui.Type(dialog, "TB_HostIP", "127.0.0.1");
                    Ui.Click(dialog, "BTN_Connect");
                    // While connected, Connect stays disabled, and the second LAN box already
                    // holds a four-part dotted address read on connect.
                    Assert.False(Ui.Find<Button>(dialog, "BTN_Connect").Enabled);
                    Assert.Equal(4, Ui.Find<TextBox>(dialog, "TB_IP2").Text.Split('.').Length);
                    // 10.1..5 has an empty octet and is refused as LAN1: Wrong IP; the mask is not
                    // reported on this attempt.
                    Ui.Type(dialog, "TB_IP1", "10.1..5");
                    Ui.Click(dialog, "BTN_SetAll");
                    Ui.Type(dialog, "TB_IP1", "10.1.1.5");
                    // With the address fixed, a mask octet of 300 is refused as LAN1: Wrong Mask
                    // before anything is sent.
                    Ui.Type(dialog, "TB_MK1", "255.255.300.0");
                    Ui.Click(dialog, "BTN_SetAll");
                    Ui.Type(dialog, "TB_MK1", "255.255.0.0");
                    Ui.Type(dialog, "TB_IP2", "10.2.1.5");
                    // Address, mask and second LAN address are now all valid, so this SetAll adds
                    // no message.
                    Ui.Click(dialog, "BTN_SetAll");
                    Ui.Click(dialog, "BTN_Save");
                    Ui.Click(dialog, "BTN_Reboot");
                    // After Reboot the connection is gone, so Connect is enabled again.
                    Assert.True(Ui.Find<Button>(dialog, "BTN_Connect").Enabled);
                    // TB_IP1 is emptied so that its value after reconnecting can only come from
                    // the gateway.
                    Ui.Type(dialog, "TB_IP1", "");
                    Ui.Click(dialog, "BTN_Connect");
                    readBack = Ui.Find<TextBox>(dialog, "TB_IP1").Text + " " + Ui.Find<TextBox>(dialog, "TB_MK1").Text;
                    Ui.Click(dialog, "BTN_Disconnect");
                    dialog.Close();
                });
                Ui.Menu(form, "networkToolStripMenuItem");
                Assert.Equal(new[] { "LAN1: Wrong IP", "LAN1: Wrong Mask" }, Ui.Messages);
                // LAN1's address and mask read back as set, surviving Save and Reboot.
                Assert.Equal("10.1.1.5 255.255.0.0", readBack);
                // Save wrote the second LAN's address into the settings file as an IP[2] line.
                Assert.Contains("IP[2]=10.2.1.5", File.ReadAllLines(settings));
            });
        }

        [Fact]
        public void SetTime_SetsTheGatewayClock()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                string answer = null;
                Ui.OnDialog<SetTime>(dialog =>
                {
                    // A host name is not accepted in place of an address; this attempt gives the
                    // only message.
                    Ui.Type(dialog, "TB_IP", "localhost");
                    Ui.Click(dialog, "BTN_Set");
                    Ui.Type(dialog, "TB_IP", "127.0.0.1");
                    // The time sent is taken from the picker.
                    Ui.Find<DateTimePicker>(dialog, "DTP_Time").Value = new DateTime(2030, 1, 2, 3, 4, 5);
                    Ui.Click(dialog, "BTN_Set");
                    answer = Ui.Find<TextBox>(dialog, "TB_Answer").Text;
                    dialog.Close();
                });
                Ui.Menu(form, "setTimeToolStripMenuItem");
                Assert.Equal(new[] { "Not a valid IP address!!" }, Ui.Messages);
                // The gateway's answer contains the picked time in the output layout of the date
                // command, with the day padded by a space to two characters and the zone UTC.
                Assert.Contains("Jan  2 03:04:05 UTC 2030", answer);
                // A separate SSH session runs date on the gateway to confirm the clock changed,
                // independently of what the dialog displayed.
                using (Renci.SshNet.SshClient ssh = new Renci.SshNet.SshClient("127.0.0.1", 22, "root", "PASSWORD_PLACEHOLDER"))
                {
                    ssh.Connect();
                    Assert.Contains("2030", ssh.RunCommand("date").Result);
                }
            });
        }

        [Fact]
        public void Test_ListsUploadedBlocks_RcbFormEnablesOne_CancelWritesNothing()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.MainWindow();
                Scenario.Build(form);
                Finish(form);
                // Only the ICD is copied up; the report block RP1 listed later comes from this
                // configuration.
                PlaceOnGateway("Gateway.icd");
                string failed = null;
                string[] listed = null;
                string[] enabled = null;
                string[] afterCancel = null;
                // Turns one grid row into strings in column order; every cell must hold a value,
                // because ToString is called on each.
                Func<DataGridView, int, string[]> row = (grid, i) =>
                    grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray();
                Ui.OnDialog<ClientForm>(client =>
                {
                    DataGridView blocks = Ui.Find<DataGridView>(client, "DGV_RCB");
                    Ui.Type(client, "TB_Host", "127.0.0.1");
                    // The first connect goes to port 1 and must fail; its status text is kept for
                    // the StartsWith check.
                    Ui.Type(client, "TB_Port", "1");
                    Ui.Click(client, "BTN_Connect");
                    failed = Ui.Find<TextBox>(client, "TB_Status").Text;
                    // Port 102 is the MMS port, the same port ApplyGateway typed for the gateway.
                    Ui.Type(client, "TB_Port", "102");
                    Ui.Click(client, "BTN_Connect");
                    // Two block references are expected, URCB first and RP1 second.
                    listed = blocks.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Reference"].Value.ToString()).ToArray();
                    // Selection is reset so that only row 1, RP1, is what Edit acts on.
                    blocks.ClearSelection();
                    blocks.Rows[1].Selected = true;
                    Ui.OnDialog<RCBForm>(rcb =>
                    {
                        // The dialog opens on RP1's current values: rptID RPT1 and
                        // reason-for-inclusion checked, as Scenario created them.
                        Assert.Equal("RPT1", Ui.Find<TextBox>(rcb, "TB_rptID").Text);
                        Assert.True(Ui.Find<CheckBox>(rcb, "Check_RFI").Checked);
                        Ui.Type(rcb, "TB_rptID", "NEWID");
                        // A non-numeric integrity period keeps the dialog open, so its
                        // DialogResult stays None.
                        Ui.Type(rcb, "TB_intgPd", "soon");
                        Ui.Click(rcb, "BTN_Enable");
                        Assert.Equal(DialogResult.None, rcb.DialogResult);
                        Ui.Type(rcb, "TB_intgPd", "5000");
                        // Clicking toggles GI on and sequence number off. As a result the triggers
                        // end with GI and the option fields lack a sequence-number entry.
                        Ui.ClickControl(Ui.Find<CheckBox>(rcb, "Check_GI"));
                        Ui.ClickControl(Ui.Find<CheckBox>(rcb, "Check_SN"));
                        Ui.Click(rcb, "BTN_Enable");
                    });
                    Ui.Click(client, "BTN_Edit");
                    // Columns in order: reference, rptID, data set, integrity period, triggers,
                    // optional fields and enabled flag.
                    enabled = row(blocks, 1);
                    blocks.ClearSelection();
                    blocks.Rows[1].Selected = true;
                    // A second edit types a new rptID and then cancels.
                    Ui.OnDialog<RCBForm>(rcb =>
                    {
                        Ui.Type(rcb, "TB_rptID", "OTHER");
                        Ui.Click(rcb, "BTN_Cancel");
                    });
                    Ui.Click(client, "BTN_Edit");
                    // Cancel must leave row 1 exactly as it was after the enable.
                    afterCancel = row(blocks, 1);
                    Ui.Click(client, "BTN_Disconnect");
                    client.Close();
                });
                Ui.Menu(form, "testToolStripMenuItem");
                Assert.StartsWith("Connect failed", failed);
                Assert.Equal(new[] { "GWMYLD/LLN0.RP.URCB", "GWMYLD/LLN0.RP.RP1" }, listed);
                Assert.Equal(new[] { "GWMYLD/LLN0.RP.RP1", "NEWID", "DS1", "5000", "DATA_CHANGED, INTEGRITY, GI", "REASON_FOR_INCLUSION, CONF_REV", "True" }, enabled);
                Assert.Equal(enabled, afterCancel);
                // The main window stays visible while the client dialog runs.
                Assert.True(form.Visible);
            });
        }
    }
}
