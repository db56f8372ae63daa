/*
 * A Windows Forms client that talks to one server by sending request packets and showing the reply
 * in the status strip. On load it collects the local profile mission folders, sends an AUTH packet
 * and keeps the returned session hash, which every later packet carries. Entering a 10-character
 * code and checking out enables the three tabs. The code is sent as "hash" with every upload,
 * download, status change and server start. A mission folder must be picked with OPEN before an
 * upload, and a separate thread checks the client version after load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using ShukariCommunicationFramework;
using System.Net;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace LantaLia
{
    public partial class ClientForm1 : Form
    {
        /// <summary>
        /// Root for profile discovery and for the download target folder.
        /// </summary>
        string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Maps the profile's display name to its missions folder. The keys fill the combo box and
        /// are what gets saved as lastProfile.
        /// </summary>
        Dictionary<string, string> profiles = new Dictionary<string, string>();

        /// <summary>
        /// Resolved once when the form is constructed by a DNS lookup of the configured server
        /// name. If that name returns no addresses, a fixed address is used instead.
        /// </summary>
        IPAddress adresse = Dns.GetHostAddresses(Properties.Settings.Default.server).Length != 0 ? Dns.GetHostAddresses(Properties.Settings.Default.server).FirstOrDefault() : IPAddress.Parse("203.0.113.10");
        int port = 57491;

        /// <summary>
        /// Stays empty until the AUTH reply supplies one, so any packet sent before then carries an
        /// empty session hash.
        /// </summary>
        string sessionHash = "";
        /// <summary>
        /// Set by btnPfad_Click and cleared on a profile change. While it is empty, btnUpload_Click
        /// refuses to upload.
        /// </summary>
        string missionDir = "";

        public ClientForm1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // With a debugger attached, every request goes to the local machine. This must run
            // before the AUTH send below.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                adresse = IPAddress.Loopback;
            }

            string defaultp = Path.Combine(myDocs, "Arma 3", "missions");
            if (Directory.Exists(defaultp))
            {
                profiles.Add("Default", defaultp);
            }
            string arma3p = Path.Combine(myDocs, @"Arma 3 - Other Profiles");
            if (Directory.Exists(arma3p))
            {
                // Each subfolder of the other-profiles folder becomes a profile. The key is
                // unescaped, so "My%20Name" is listed as "My Name", but the path keeps the raw
                // folder name. Dictionary.Add throws if two names unescape to the same key.
                foreach (string dir in Directory.GetDirectories(arma3p))
                {
                    string dirname = new DirectoryInfo(dir).Name;
                    profiles.Add(Uri.UnescapeDataString(dirname), Path.Combine(arma3p, dirname, "missions"));
                }
            }
            foreach (string key in profiles.Keys)
            {
                cbProfil.Items.Add(key);
            }

            SCFPacket p = new SCFPacket("AUTH");
            p.Add("mode", "START");
            // The Default entry is left out of the list sent to the server. The identifier has the
            // form user#machine#cpu#serial.
            p.Add("profiles", profiles.Keys.Where(x => !x.Equals("Default")).ToList());
            p.Add("identifier", string.Format("{0}#{1}#{2}", Environment.UserName, Environment.MachineName, generateHWID()));
            SCFPacket response = SCFClient.send(adresse, port, p);
            // The code box and the CheckOut button stay disabled, as set in the designer, unless
            // the server returns a session hash.
            if(response != null && response.cointainsAttributes("sessionHash"))
            {
                sessionHash = response.get<string>("sessionHash");
                tbCode.Enabled = true;
                btnCheckOut.Enabled = true;
            }
            // Assigning the text raises sslStatus_TextChanged, which may shorten known error
            // texts.
            sslStatus.Text = response.getMessage(false);

            // Restores the saved profile if it still exists, otherwise selects the first one.
            // Either assignment raises cbProfil_SelectedIndexChanged, which saves the choice and
            // clears any selected mission.
            if(profiles.ContainsKey(Properties.Settings.Default.lastProfile))
            {
                openFileDialog1.InitialDirectory = profiles[Properties.Settings.Default.lastProfile];
                cbProfil.Text = Properties.Settings.Default.lastProfile;
            }else if(profiles.Count != 0)
            {
                openFileDialog1.InitialDirectory = profiles[new List<string>(profiles.Keys)[0]];
                cbProfil.SelectedIndex = 0;
            }

            // All tabs stay locked until btnCheckOut_Click gets a successful checkout.
            tpKontrolle.Enabled = false;
            tpAdmin.Enabled = false;
            tpUpload.Enabled = false;

            //Version Check
            Thread updaterThread = new Thread(x =>
            {
                // Runs off the UI thread so the form appears without waiting for this round trip.
                // sessionHash is already set, because AUTH completed above.
                SCFPacket versionProbePacket = new SCFPacket("UPDATER", sessionHash);
                versionProbePacket.Add("version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                SCFPacket versionProbeResponse = SCFClient.send(adresse, port, versionProbePacket);
                // The warning is shown only when the server answers with UPDATER_RESPONSE; any
                // other reply, or none, is ignored.
                if(versionProbeResponse != null && versionProbeResponse.getMessage(true).Equals("UPDATER_RESPONSE"))
                {
                    MessageBox.Show("Du benutzt eine alte Version des LantaLias, besorge dir das neue Update.", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            });
            updaterThread.Start();
        }

        /// <summary>
        /// Joins the processor id and the baseboard serial with '#', for example "ABC#123". A part
        /// stays empty if its query returns no objects.
        /// </summary>
        private string generateHWID()
        {
            string cpu = "";
            foreach (ManagementObject mo in new ManagementObjectSearcher("Select ProcessorId From Win32_processor").Get())
            {
                // The loop breaks, so only the first processor's id is used.
                cpu = mo["ProcessorId"].ToString();
                break;
            }
            string serial = "";
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard").Get())
            {
                // There is no break, so with several baseboards the last serial wins.
                serial = mo["SerialNumber"].ToString();
            }
            return cpu + "#" + serial;
        }

        private void btnPfad_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filepath = openFileDialog1.FileName;
                // This folder, the one holding the chosen mission.sqm, is what btnUpload_Click
                // zips and sends.
                missionDir = new FileInfo(filepath).DirectoryName;
                int end = filepath.LastIndexOf(Path.DirectorySeparatorChar);
                // end is the index of the last separator (before the file name), start is one past
                // the previous separator, so the substring is the mission folder name. For
                // example, "C:\x\missions\Op%20One.Altis\mission.sqm" yields "Op%20One.Altis",
                // which is shown unescaped as "Op One.Altis".
                int start = filepath.LastIndexOf(Path.DirectorySeparatorChar, end - 1) + 1;
                tbPfad.Text = Uri.UnescapeDataString(filepath.Substring(start, end - start));
            }
        }

        private void cbProfil_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores text that is not a known profile. The selected mission is cleared because it
            // belonged to the previous profile's folder.
            if (profiles.ContainsKey(cbProfil.Text))
            {
                openFileDialog1.InitialDirectory = profiles[cbProfil.Text];
                Properties.Settings.Default.lastProfile = cbProfil.Text;
                Properties.Settings.Default.Save();

                tbPfad.Text = "";
                missionDir = "";
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // The checks run in order: the folder exists, MODSET.txt exists, and its content
            // parses. The first one that fails shows its warning and stops.
            if (missionDir.Length == 0 || !Directory.Exists(missionDir))
            {
                MessageBox.Show("Der Missionordner existiert nicht oder ist leer!", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //load modset file
            string modsfile = Path.Combine(missionDir,"MODSET.txt");
            if (!File.Exists(modsfile))
            {
                MessageBox.Show("Die 'MODSET.txt' fehlt! Überprüfe ob deine Mission den MainCore ordentlich integriert hat!", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            List<string> mods = parseModsFile(modsfile);
            if (mods == null)
            {
                MessageBox.Show("Die 'MODSET.txt' ist fehlerhaft. Die Grundmods sind nicht dabei. Es muss eine Liste aus '@Modname' Zeilen sein!", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SCFPacket p = new SCFPacket("UPLOAD", sessionHash);
            p.Add("hash", tbCode.Text);
            // The folder travels as zipped bytes. "name" is the raw folder name, not the unescaped
            // text shown in tbPfad.
            p.Add("data", SCFZipManager.folderToByte(missionDir));
            p.Add("mods", mods);
            p.Add("name", new DirectoryInfo(missionDir).Name);
            SCFPacket response = SCFClient.send(adresse, port, p);
            // After the reply is shown, checkOut() re-reads the mission status so the label
            // reflects the upload.
            sslStatus.Text = response.getMessage(false);
            //Status Refreshen
            checkOut();
        }

        private List<string> parseModsFile(string modsFile)
        {
            List<string> mods = new List<string>();
            bool isinblock = false;
            foreach(string line in File.ReadAllLines(modsFile))
            {
                string command = line.Trim().ToLower();
                if (command.StartsWith("/*"))
                {
                    isinblock = true;
                }
                if(!isinblock && !command.StartsWith("//") && command.StartsWith("@"))
                {
                    mods.Add(command.Replace(";", ""));
                }
                if (command.EndsWith("*/"))
                {
                    isinblock = false;
                }
            }
            // All four required entries must be present. Otherwise null is returned and the caller
            // refuses the upload.
            if (mods.Contains("@ace") && mods.Contains("@cba_a3") && mods.Contains("@task_force_radio") && mods.Contains("@tbmod"))
            {
                return mods;
            }
            else
            {
                return null;
            }
            
        }

        private bool checkCode(string text)
        {
            // Only the length is checked: exactly 10 characters passes.
            bool goodCode = text.Length == 10;
            if (!goodCode)
            {
                MessageBox.Show("Code ist zu lang/kurz oder Checksume ist falsch!", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return goodCode;
        }

        private void sslStatus_Click(object sender, EventArgs e)
        {
            // Shows the full status text in a dialog, because the strip label is small.
            MessageBox.Show(sslStatus.Text, "Serverantwort");
        }

        private void sslStatus_TextChanged(object sender, EventArgs e)
        {
            // Replaces two known connection error texts with short ones. The new text has no
            // "ERROR: " prefix, so the TextChanged event this assignment raises again changes
            // nothing.
            if (sslStatus.Text.StartsWith("ERROR: "))
            {
                if (sslStatus.Text.Contains("Es konnte keine Verbindung hergestellt werden, da der Zielcomputer die Verbindung verweigerte"))
                { 
                    sslStatus.Text = "Server nicht erreichbar";
                }
                if (sslStatus.Text.Contains("Eine vorhandene Verbindung wurde vom Remotehost geschlossen"))
                {
                    sslStatus.Text = "Server nicht mehr erreichbar";
                }
            }
        }

        private void btnCheckOut_Click(object sender, EventArgs e)
        {
            // tbCode.Enabled doubles as the checkout state: enabled means not checked out. The
            // button toggles between checking out and cancelling.
            if (tbCode.Enabled)
            {
                if (!checkCode(tbCode.Text))
                {
                    return;
                }
                SCFPacket p = new SCFPacket("CHECKOUT", sessionHash);
                p.Add("hash", tbCode.Text);
                SCFPacket response = SCFClient.send(adresse, port, p);
                // Success needs both the CHECKOUT_RESPONSE message and a status attribute. It then
                // locks the code so all later requests use the same code.
                if (response.getMessage(true).Equals("CHECKOUT_RESPONSE") && response.cointainsAttributes("status"))
                {
                    tbCode.Enabled = false;
                    tpUpload.Enabled = true;
                    tpKontrolle.Enabled = true;
                    tpAdmin.Enabled = true;
                    lblStatus.Text = response.get<string>("status");
                    btnCheckOut.Text = "Abbrechen";
                    sslStatus.Text = "Erfolgreicher CheckOut";
                }
                else
                {
                    sslStatus.Text = response.getMessage(true);
                }
            }
            else
            {
                // Cancelling is local only; no packet is sent to the server.
                tbCode.Enabled = true;
                tpUpload.Enabled = false;
                tpKontrolle.Enabled = false;
                tpAdmin.Enabled = false;
                lblStatus.Text = "UNBEKANNT";
                btnCheckOut.Text = "CheckOut";
            }
        }

        /// <summary>
        /// Sends the same CHECKOUT request but only updates the status label, never the enabled
        /// state. If the reply is not a valid checkout response, the label is left unchanged.
        /// </summary>
        private void checkOut()
        {
            SCFPacket p = new SCFPacket("CHECKOUT", sessionHash);
            p.Add("hash", tbCode.Text);
            SCFPacket response = SCFClient.send(adresse, port, p);
            if (response.getMessage(true).Equals("CHECKOUT_RESPONSE") && response.cointainsAttributes("status"))
            {
                lblStatus.Text = response.get<string>("status");
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            SCFPacket p = new SCFPacket("DOWNLOAD", sessionHash);
            p.Add("hash", tbCode.Text);
            SCFPacket response = SCFClient.send(adresse, port, p);
            // Only a DOWNLOAD_RESPONSE carrying a data attribute is unpacked; any other reply's
            // message goes to the status strip.
            if (response.getMessage(true).Equals("DOWNLOAD_RESPONSE") && response.cointainsAttributes("data"))
            {
                byte[] data = response.get<byte[]>("data");
                // Each download goes to Documents\LantaLia\<code>, so repeated downloads of the
                // same code reuse that folder.
                string zielOrdner = Path.Combine(myDocs, "LantaLia", tbCode.Text);
                SCFZipManager.byteToFolder(data, zielOrdner,true);
                MessageBox.Show("Mission wurde herruntergeladen, nach: " + zielOrdner,"Download");
                sslStatus.Text = "Erfolgreicher Download";
            }
            else
            {
                sslStatus.Text = response.getMessage(false);
            }
        }

        private void btnKorrektur_Click(object sender, EventArgs e)
        {
            // Sets the status, then re-queries it so the label shows the server's stored value.
            setStatus("KORREKTUR");
            checkOut();
        }

        private void btnReady_Click(object sender, EventArgs e)
        {
            setStatus("READY");
            checkOut();
        }

        /// <summary>
        /// Sends SETSTATUS with the given status string for the current code and shows the server's
        /// reply message.
        /// </summary>
        private void setStatus(string type)
        {
            SCFPacket p = new SCFPacket("SETSTATUS", sessionHash);
            p.Add("hash", tbCode.Text);
            p.Add("status", type);
            SCFPacket resp = SCFClient.send(adresse, port, p);
            sslStatus.Text = resp.getMessage(false);
        }

        private void btnStartTestServer_Click(object sender, EventArgs e)
        {
            startServer("Test");
        }

        private void btnStartMainServer_Click(object sender, EventArgs e)
        {
            startServer("Main");
        }

        /// <summary>
        /// The type is "Test" or "Main", depending on which Admin button was clicked; the reply
        /// message is shown in the status strip.
        /// </summary>
        private void startServer(string type)
        {
            SCFPacket p = new SCFPacket("STARTSERVER", sessionHash);
            p.Add("hash", tbCode.Text);
            p.Add("type", type);
            SCFPacket resp = SCFClient.send(adresse, port, p);
            sslStatus.Text = resp.getMessage(false);
        }
    }
}
