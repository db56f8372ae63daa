/*
 * Each test gets a fresh HOME laid out by the constructor: a default Arma 3 profile, plus a second
 * profile that holds one mission with a script and a MODSET.txt. Most tests then start the mission
 * server with the single code TESTCODE01 in state OFFEN. The form is opened with Show. Its private
 * click handlers run through Call, and its controls and fields are read back through Get, both by
 * reflection on names. A handler that opens a modal dialog would block the test thread, so
 * AnswerDialog presses the dialog from a second thread and hands back its text for the assertion.
 * Dispose closes the form and kills the server process before the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LantaLia.Properties;
using Xunit;

namespace LantaLia.Tests
{
    /// <summary>
    /// Drives a real ClientForm1 against the mission server stand-in, started per test on
    /// loopback; HOME is a folder of the tests' own (test.runsettings).
    /// </summary>
    public class ClientFormTests : IDisposable
    {
        /// <summary>
        /// Ten characters, the length CheckCodeNeedsTenCharacters expects checkCode to accept.
        /// </summary>
        const string Code = "TESTCODE01";
        /// <summary>
        /// Private instance members: the form's controls, fields and handlers, and a dialog's
        /// msgbox_text field.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Read once when the class loads; the constructor deletes and rebuilds this folder before
        /// every test, so uploads, downloads and edited MODSET.txt files never carry over.
        /// </summary>
        static readonly string home = Environment.GetEnvironmentVariable("HOME");
        /// <summary>
        /// The %20 stays in the folder names. The profile list is expected to show "Some Name", and
        /// tbPfad "Op One.Altis", while missionDir and the uploaded mission name keep "%20".
        /// </summary>
        static readonly string otherProfile = Path.Combine(home, "Arma 3 - Other Profiles", "Some%20Name", "missions");
        static readonly string mission = Path.Combine(otherProfile, "Op%20One.Altis");
        /// <summary>
        /// Null in tests that start no server, which Dispose checks for.
        /// </summary>
        Process server;
        /// <summary>
        /// Set by Open, or directly by tests that only call helper methods; Get and Call act on
        /// whatever form this holds.
        /// </summary>
        ClientForm1 form;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every one.
        /// </summary>
        public ClientFormTests()
        {
            if (Directory.Exists(home))
            {
                Directory.Delete(home, true);
            }
            // Folder of the "Default" profile, which the profile test expects first in the list.
            Directory.CreateDirectory(Path.Combine(home, "Arma 3", "missions"));
            Directory.CreateDirectory(Path.Combine(mission, "scripts"));
            File.WriteAllText(Path.Combine(mission, "mission.sqm"), "version=53;");
            File.WriteAllText(Path.Combine(mission, "scripts", "init.sqf"), "hint \"hi\";");
            // Five mods give the "5 Mods" of the upload answer; they include @tbmod, without which
            // parseModsFile is expected to return null.
            File.WriteAllText(Path.Combine(mission, "MODSET.txt"), "@ace\n@cba_a3\n@task_force_radio\n@tbmod\n@rhs\n");
            // Only the in-memory value; Settings.Default.Reload drops it, so the profile test sets
            // it again.
            Settings.Default["server"] = "localhost";
        }

        public void Dispose()
        {
            form?.Dispose();
            if (server != null)
            {
                // WaitForExit after Kill so port 57491 is free before the next test's server
                // listens on it.
                server.Kill();
                server.WaitForExit();
            }
        }

        void StartServer(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MissionServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { UseShellExecute = false, RedirectStandardOutput = true });
            // The server prints its "Code ..." lines first and this line only after
            // listener.Start, so once it is read the port accepts connections.
            while (!server.StandardOutput.ReadLine().StartsWith("Missionsserver wartet"))
            {
            }
        }

        /// <summary>
        /// The first Show raises the form's Load, which the tests expect to log in and fill the
        /// profile list.
        /// </summary>
        ClientForm1 Open()
        {
            form = new ClientForm1();
            form.Show();
            return form;
        }

        T Get<T>(string field)
        {
            // GetField returns null for an unknown name, so a wrong field name fails here with a
            // NullReferenceException.
            return (T)typeof(ClientForm1).GetField(field, Private).GetValue(form);
        }

        object Call(string method, params object[] args)
        {
            // Without arguments, a click handler's sender and e are filled with null and
            // EventArgs.Empty; with arguments they are passed as given, as for
            // parseModsFile(file). Exceptions thrown inside arrive wrapped in a
            // TargetInvocationException.
            return typeof(ClientForm1).GetMethod(method, Private).Invoke(form, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        string Status => Get<ToolStripStatusLabel>("sslStatus").Text;
        string MissionStatus => Get<Label>("lblStatus").Text;

        /// <summary>
        /// Runs the action while another thread waits for a dialog (message box or file dialog) to
        /// open, presses its accept button (OK, Open) and returns its message; null when none opened.
        /// </summary>
        static string AnswerDialog(Action action)
        {
            string text = null;
            Thread closer = new Thread(() =>
            {
                // Polls every 50 ms, at most 100 times (about five seconds), and stops after the
                // first dialog; when none opens, the Join below waits out the whole time.
                for (int i = 0; i < 100 && text == null; i++)
                {
                    Thread.Sleep(50);
                    // Any visible form other than the main window counts as the dialog.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is ClientForm1) && f.Visible);
                    if (dialog != null)
                    {
                        // A dialog whose type has the private msgbox_text field gives that text;
                        // any other dialog falls back to its title.
                        text = dialog.GetType().GetField("msgbox_text", Private)?.GetValue(dialog) as string ?? dialog.Text;
                        // The click has to run on the dialog's own UI thread, hence Invoke; a
                        // dialog without an AcceptButton makes this throw.
                        dialog.Invoke(new Action(() => ((Button)dialog.AcceptButton).PerformClick()));
                    }
                }
            });
            // Started before the action, because the action blocks inside the modal dialog until
            // the closer presses it.
            closer.Start();
            action();
            closer.Join();
            return text;
        }

        /// <summary>
        /// A checked-out code is expected to unlock the upload, control and admin tabs.
        /// </summary>
        void CheckOut()
        {
            Get<TextBox>("tbCode").Text = Code;
            Call("btnCheckOut_Click");
        }

        void ChooseMission()
        {
            // The profile is set first because changing it clears the chosen mission.
            Get<ComboBox>("cbProfil").Text = "Some Name";
            Get<OpenFileDialog>("openFileDialog1").InitialDirectory = mission;
            // Accepting the file dialog opened in the mission folder is expected to set missionDir
            // to that folder.
            AnswerDialog(() => Call("btnPfad_Click"));
        }

        [Fact]
        public void LoadLogsInListsProfilesAndRestoresTheLastOne()
        {
            StartServer(Code + "=OFFEN");
            // An empty lastProfile leaves nothing to restore, so the first open shows "Default".
            Settings.Default.lastProfile = "";
            Open();
            ComboBox profiles = Get<ComboBox>("cbProfil");
            Assert.Equal(new[] { "Default", "Some Name" }, profiles.Items.Cast<string>());
            Assert.Equal("Default", profiles.Text);
            // The server greets with the identifier up to its first '#', so "name#rest" gives
            // "Willkommen name".
            Assert.StartsWith("AUTH_RESPONSE: Willkommen " + Environment.UserName, Status);
            Assert.True(Get<TextBox>("tbCode").Enabled && Get<Button>("btnCheckOut").Enabled);
            profiles.Text = "Some Name";
            form.Dispose();

            // Reload rereads the saved settings, so "Some Name" can only come back if it was saved
            // when the form closed.
            Settings.Default.Reload();
            Settings.Default["server"] = "localhost";
            Open();
            Assert.Equal("Some Name", Get<ComboBox>("cbProfil").Text);
        }

        [Fact]
        public void AnOutdatedClientIsWarned()
        {
            StartServer("--version", "1.2.0.0", Code + "=OFFEN");
            Assert.Equal("Du benutzt eine alte Version des LantaLias, besorge dir das neue Update.", AnswerDialog(() => Open()));
        }

        [Fact]
        public void AFailedSendShowsTheError()
        {
            // No server is started, so the connection fails and SCFClient answers "ERROR: " plus
            // the socket's message.
            Open();
            Assert.StartsWith("ERROR: ", Status);
            Assert.False(Get<TextBox>("tbCode").Enabled);
        }

        [Fact]
        public void ChoosingAMissionShowsItsFolderNameAndChangingTheProfileClearsIt()
        {
            StartServer(Code + "=OFFEN");
            Open();
            ChooseMission();
            Assert.Equal("Op One.Altis", Get<TextBox>("tbPfad").Text);
            Assert.Equal(mission, Get<string>("missionDir"));

            // Switching the profile is expected to empty both the box and missionDir.
            Get<ComboBox>("cbProfil").Text = "Default";
            Assert.Equal("", Get<TextBox>("tbPfad").Text);
            Assert.Equal("", Get<string>("missionDir"));
        }

        [Fact]
        public void CheckOutUnlocksTheTabsAndCancelLocksThem()
        {
            StartServer(Code + "=OFFEN");
            Open();
            // Ten characters, so it passes checkCode; the server answers "Unbekannter Code:
            // UNKNOWN123", and only the part before ": " is expected on the label.
            Get<TextBox>("tbCode").Text = "UNKNOWN123";
            Call("btnCheckOut_Click");
            Assert.Equal("Unbekannter Code", Status);
            Assert.False(Get<TabPage>("tpUpload").Enabled);

            CheckOut();
            Assert.Equal("OFFEN", MissionStatus);
            Assert.Equal("Abbrechen", Get<Button>("btnCheckOut").Text);
            Assert.True(Get<TabPage>("tpUpload").Enabled && Get<TabPage>("tpKontrolle").Enabled && Get<TabPage>("tpAdmin").Enabled);
            Assert.False(Get<TextBox>("tbCode").Enabled);

            // A second click on the same button, now "Abbrechen", is expected to cancel the
            // check-out.
            Call("btnCheckOut_Click");
            Assert.Equal("CheckOut", Get<Button>("btnCheckOut").Text);
            Assert.False(Get<TabPage>("tpUpload").Enabled || Get<TabPage>("tpKontrolle").Enabled || Get<TabPage>("tpAdmin").Enabled);
            Assert.True(Get<TextBox>("tbCode").Enabled);
        }

        [Fact]
        public void UploadStoresTheMissionAndRefreshesTheStatus()
        {
            StartServer(Code + "=OFFEN");
            Open();
            CheckOut();
            ChooseMission();
            Call("btnUpload_Click");
            Assert.Equal("HOCHGELADEN", MissionStatus);
            // Here the whole answer is shown: the raw folder name, and 5 for the lines of
            // MODSET.txt.
            Assert.Equal("UPLOAD_RESPONSE: Mission Op%20One.Altis mit 5 Mods gespeichert", Status);
        }

        [Fact]
        public void DownloadWritesTheUploadedFilesToDocuments()
        {
            StartServer(Code + "=OFFEN");
            Open();
            CheckOut();
            // Before any upload the server answers "Keine Mission hochgeladen: TESTCODE01", which
            // is shown whole.
            Call("btnDownload_Click");
            Assert.Equal("Keine Mission hochgeladen: " + Code, Status);

            ChooseMission();
            Call("btnUpload_Click");
            string target = Path.Combine(home, "LantaLia", Code);
            // The download is expected to land in HOME/LantaLia/TESTCODE01 and end with a message
            // box naming that folder.
            Assert.Equal("Mission wurde herruntergeladen, nach: " + target, AnswerDialog(() => Call("btnDownload_Click")));
            Assert.Equal("Erfolgreicher Download", Status);
            // The files made a zip round trip through upload and download, so sub-folder contents
            // are compared too.
            Assert.Equal("hint \"hi\";", File.ReadAllText(Path.Combine(target, "scripts", "init.sqf")));
            Assert.Equal(File.ReadAllText(Path.Combine(mission, "MODSET.txt")), File.ReadAllText(Path.Combine(target, "MODSET.txt")));
            Assert.True(File.Exists(Path.Combine(target, "mission.sqm")));
        }

        [Fact]
        public void KorrekturAndReadySetTheStatus()
        {
            StartServer(Code + "=OFFEN");
            Open();
            CheckOut();
            // Each button is expected to send SETSTATUS and show the status the server stored.
            Call("btnKorrektur_Click");
            Assert.Equal("KORREKTUR", MissionStatus);
            Call("btnReady_Click");
            Assert.Equal("READY", MissionStatus);
        }

        [Fact]
        public void StartServerShowsTheServersAnswer()
        {
            StartServer(Code + "=OFFEN");
            Open();
            CheckOut();
            Call("btnStartTestServer_Click");
            Assert.Equal("Keine Mission hochgeladen: " + Code, Status);

            ChooseMission();
            Call("btnUpload_Click");
            Call("btnStartTestServer_Click");
            // The server names the type the form sends ("Test", then "Main") and joins the mods
            // with spaces in file order.
            Assert.Equal("STARTSERVER_RESPONSE: Starte Test-Server mit Mission Op%20One.Altis, Mods @ace @cba_a3 @task_force_radio @tbmod @rhs", Status);
            Call("btnStartMainServer_Click");
            Assert.StartsWith("STARTSERVER_RESPONSE: Starte Main-Server", Status);
            // Clicking the status label is expected to show its text in a message box.
            Assert.Equal(Status, AnswerDialog(() => Call("sslStatus_Click")));
        }

        [Fact]
        public void UploadWarnsWithoutAMissionOrAValidModset()
        {
            StartServer(Code + "=OFFEN");
            Open();
            CheckOut();
            // Before ChooseMission no mission folder is set.
            Assert.Equal("Der Missionordner existiert nicht oder ist leer!", AnswerDialog(() => Call("btnUpload_Click")));
            ChooseMission();
            // Without @tbmod the file counts as faulty.
            File.WriteAllText(Path.Combine(mission, "MODSET.txt"), "@ace\n@cba_a3\n@task_force_radio\n");
            Assert.StartsWith("Die 'MODSET.txt' ist fehlerhaft.", AnswerDialog(() => Call("btnUpload_Click")));
            File.Delete(Path.Combine(mission, "MODSET.txt"));
            Assert.StartsWith("Die 'MODSET.txt' fehlt!", AnswerDialog(() => Call("btnUpload_Click")));
            // None of the three warnings reached the server, so the status is still OFFEN.
            Assert.Equal("OFFEN", MissionStatus);
        }

        [Fact]
        public void ParseModsFileSkipsCommentsAndNeedsTheBaseMods()
        {
            // The form is never shown, so Load doesn't run and no server is needed.
            form = new ClientForm1();
            string file = Path.Combine(home, "MODSET.txt");
            File.WriteAllText(file, string.Join("\n",
                "// @commented", "  @ACE;  ", "@cba_a3", "/* @inblock", "@alsoinblock */", "@Task_Force_Radio",
                "/* @oneline */", "@tbmod;", "@tbmod", "text @notamod"));
            Assert.Equal(new[] { "@ace", "@cba_a3", "@task_force_radio", "@tbmod", "@tbmod" }, (List<string>)Call("parseModsFile", file));

            File.WriteAllText(file, "@ace\n@cba_a3\n@task_force_radio\n// @tbmod\n");
            // With @tbmod only commented out, the file lacks a base mod and the result is null.
            Assert.Null(Call("parseModsFile", file));
        }

        [Fact]
        public void CheckCodeNeedsTenCharacters()
        {
            form = new ClientForm1();
            // Ten characters pass without a dialog, so this call waits out the full polling time;
            // nine and eleven both fail with a message box.
            Assert.Null(AnswerDialog(() => Assert.True((bool)Call("checkCode", "ABCDEFGHIJ"))));
            Assert.Equal("Code ist zu lang/kurz oder Checksume ist falsch!", AnswerDialog(() => Assert.False((bool)Call("checkCode", "ABCDEFGHI"))));
            AnswerDialog(() => Assert.False((bool)Call("checkCode", "ABCDEFGHIJK")));
        }

        [Fact]
        public void KnownSocketErrorsGetShortTexts()
        {
            form = new ClientForm1();
            ToolStripStatusLabel status = Get<ToolStripStatusLabel>("sslStatus");
            // Setting Text is expected to be rewritten at once: a refused connection, whatever
            // address follows, becomes "Server nicht erreichbar" and a closed one "Server nicht
            // mehr erreichbar", while other texts such as "ERROR: Connection refused" stay as they
            // are.
            status.Text = "ERROR: Es konnte keine Verbindung hergestellt werden, da der Zielcomputer die Verbindung verweigerte 1.2.3.4:57491";
            Assert.Equal("Server nicht erreichbar", status.Text);
            status.Text = "ERROR: Eine vorhandene Verbindung wurde vom Remotehost geschlossen";
            Assert.Equal("Server nicht mehr erreichbar", status.Text);
            status.Text = "ERROR: Connection refused";
            Assert.Equal("ERROR: Connection refused", status.Text);
        }
    }
}
