/*
 * Checks the Options settings object: its defaults, saving on Dispose and reading back, the rule
 * on the database path, the restart and change events, the IsEventable switch that silences them,
 * hour parsing, SavedOptions undo, and the fr_Options dialog. Options.Instance is one object
 * shared by every case, so each case puts back what it changes, and handlers are removed in
 * finally blocks so a failed assertion does not leave them counting during other cases. Reload
 * drops the cached instance so that the next GetInstance reads the settings file afresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Components.TypeEditors;
using Components.TypeEditors.GUI;
using PhoenixDLL.Class;
using PhoenixDLL.GUI;
using Utils.Misc;
using Xunit;

namespace PhoenixDLL.Tests
{
    public class OptionsTests
    {
        static Options Reload()
        {
            // Without clearing the private static refOptions, GetInstance would hand back the
            // object already in memory and the reload would prove nothing about the file.
            typeof(Options).GetField("refOptions", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return Options.GetInstance();
        }

        static string OtherDatabaseFile()
        {
            // GetTempFileName creates an empty file, which the copy overwrites; with the OleDbSql
            // stub the path names a file holding the connection string, so the copy reaches the
            // same database.
            string path = Path.GetTempFileName();
            File.Copy(Options.Instance.Path, path, true);
            return path;
        }

        [Fact]
        public void Settings_start_from_the_defaults_and_are_read_back_after_Dispose()
        {
            Ui.Unique("");
            // RegistryManager.Option names the settings file; with it deleted, the values read
            // next are the defaults.
            File.Delete(RegistryManager.Option);
            Options options = Reload();
            Assert.Equal(DeckPosition.Bas, options.DeckPosition);
            Assert.Equal("08:30", options.FirstHourToDisplayString);

            options.DeckPosition = DeckPosition.Gauche;
            options.PrintPrescriptionHeader = "Dr Martin";
            options.HeaderTextFont = new Font("Arial", 10);
            // Dispose writes the settings out: the second Reload gets a new object carrying the
            // values set here.
            options.Dispose();

            Options again = Reload();
            Assert.NotSame(options, again);
            Assert.Equal(DeckPosition.Gauche, again.DeckPosition);
            Assert.Equal("Dr Martin", again.PrintPrescriptionHeader);
            Assert.Equal(10, again.HeaderTextFont.Size);
            Assert.Equal(options.Path, again.Path);
            // The deck position and font are set again and saved so the file does not keep this
            // case's values for later runs.
            again.DeckPosition = DeckPosition.Bas;
            again.HeaderTextFont = new Font("Times New Roman", 12);
            again.Dispose();
        }

        [Fact]
        public void Path_takes_only_an_existing_file_and_asks_for_a_restart()
        {
            Options options = Options.Instance;
            string old = options.Path;
            int restarts = 0;
            OnRestardNeededHandler count = (s, e) => restarts++;
            options.RestartNeeded += count;
            try
            {
                // A path with no file behind it throws FileNotFoundException and changes neither
                // Path nor the restart count.
                Assert.Throws<FileNotFoundException>(() => options.Path = old + ".absent");
                Assert.Equal(old, options.Path);
                Assert.Equal(0, restarts);

                // An existing file is taken and RestartNeeded is raised once.
                options.Path = OtherDatabaseFile();
                Assert.Equal(1, restarts);

                // With events off the path still changes, but no restart is asked for.
                options.IsEventable = false;
                options.Path = old;
                Assert.Equal(old, options.Path);
                Assert.Equal(1, restarts);
            }
            finally
            {
                options.IsEventable = true;
                options.RestartNeeded -= count;
            }
        }

        [Fact]
        public void Deck_and_image_size_changes_are_told_while_eventable()
        {
            Options options = Options.Instance;
            int changes = 0;
            OnOptionChangedHandler count = (s, e) => changes++;
            options.OptionChanged += count;
            try
            {
                // The first assignment flips the value and is told; the second sets the same value
                // and is not, so the count is 1.
                options.DeckVisible = !options.DeckVisible;
                options.DeckVisible = options.DeckVisible;
                Assert.Equal(1, changes);
                options.DeckPosition = DeckPosition.Droite;
                options.MenuImageScalingSize = options.MenuImageScalingSize;
                // The expected 3 counts one event for the position and one for the size, which was
                // set to its own value.
                Assert.Equal(3, changes);

                options.IsEventable = false;
                options.DeckVisible = !options.DeckVisible;
                options.DeckPosition = DeckPosition.Bas;
                options.MenuImageScalingSize = new Size(32, 32);
                Assert.Equal(3, changes);
                // With IsEventable false nothing is told, yet the new size is still stored.
                Assert.Equal(new Size(32, 32), options.MenuImageScalingSize);
            }
            finally
            {
                options.IsEventable = true;
                options.OptionChanged -= count;
            }
        }

        [Fact]
        public void First_hour_takes_an_hour_and_logs_and_rethrows_on_other_text()
        {
            Options options = Options.Instance;
            options.FirstHourToDisplayString = "09:15";
            // The text is parsed into the time of day of FirstHourToDisplayDateTime: "09:15" gives
            // 9 h 15 min.
            Assert.Equal(new TimeSpan(9, 15, 0), options.FirstHourToDisplayDateTime.TimeOfDay);

            string log = Path.Combine(ApplicationPath.CommandPath, "Log.txt");
            // The log's length before the call marks where this case's lines begin, so only text
            // appended by the bad hour is searched.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            // Text that is no hour throws FormatException, leaves the old value and appends a line
            // typed Critical to Log.txt.
            Assert.Throws<FormatException>(() => options.FirstHourToDisplayString = "pas une heure");
            Assert.Equal("09:15", options.FirstHourToDisplayString);
            Assert.Contains("Critical", File.ReadAllText(log).Substring((int)before));
            // Puts back the default hour.
            options.FirstHourToDisplayString = "08:30";
        }

        [Fact]
        public void SavedOptions_undo_puts_back_the_saved_values()
        {
            Options options = Options.Instance;
            Color color = options.DaysBackColor;
            string header = options.PrintPrescriptionHeader;
            // SavedOptions takes its snapshot here, before the two changes that Undo must reverse.
            SavedOptions saved = new SavedOptions();
            options.DaysBackColor = Color.Red;
            options.PrintPrescriptionHeader = "Autre";

            saved.Undo();
            Assert.Equal(color, options.DaysBackColor);
            Assert.Equal(header, options.PrintPrescriptionHeader);
            // Undo leaves events switched on.
            Assert.True(options.IsEventable);
        }

        [Fact]
        public void Options_dialog_edits_the_settings_and_Annuler_undoes()
        {
            Color color = Options.Instance.DaysBackColor;
            fr_Options form = new fr_Options();
            // The grid edits Options.Instance itself, so a change made in it shows in the settings
            // at once, before OK or Cancel.
            Assert.Same(Options.Instance, form.PropertyGrid.SelectedObject);
            Ui.When<fr_Options>(f =>
            {
                TypeDescriptor.GetProperties(f.PropertyGrid.SelectedObject)["DaysBackColor"].SetValue(f.PropertyGrid.SelectedObject, Color.Green);
                Assert.Equal(Color.Green, Options.Instance.DaysBackColor);
                Ui.Click(f, "btn_Cancel");
            });
            // Cancel restores the colour the dialog opened with.
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            Assert.Equal(color, Options.Instance.DaysBackColor);

            form = new fr_Options();
            Ui.When<fr_Options>(f =>
            {
                TypeDescriptor.GetProperties(f.PropertyGrid.SelectedObject)["DaysBackColor"].SetValue(f.PropertyGrid.SelectedObject, Color.Green);
                Ui.Click(f, "btn_OK");
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(Color.Green, Options.Instance.DaysBackColor);
            // Puts back the colour that OK kept.
            Options.Instance.DaysBackColor = color;
        }

        [Fact]
        public void Options_dialog_asks_to_restart_after_a_new_database_path_and_Non_undoes()
        {
            string old = Options.Instance.Path;
            string other = OtherDatabaseFile();
            fr_Options form = new fr_Options();
            Ui.When<fr_Options>(f =>
            {
                // The new path is set through the grid, as a user would.
                TypeDescriptor.GetProperties(f.PropertyGrid.SelectedObject)["Path"].SetValue(f.PropertyGrid.SelectedObject, other);
                Ui.Answer("No");
                Ui.Click(f, "btn_OK");
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            // Although the dialog returns OK, declining the restart puts the old database path
            // back.
            Assert.Equal(old, Options.Instance.Path);
        }

        [Fact]
        public void Options_grid_opens_the_path_hour_and_long_text_editors()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(new fr_Options().PropertyGrid.SelectedObject);
            // Each of these properties declares its own editor type, checked on the grid's
            // selected object.
            Assert.IsType<UIPathEditor>(properties["Path"].GetEditor(typeof(UITypeEditor)));
            Assert.IsType<UIHourEditor>(properties["FirstHourToDisplayString"].GetEditor(typeof(UITypeEditor)));
            Assert.IsType<UILongTextEditor>(properties["PrintPrescriptionHeader"].GetEditor(typeof(UITypeEditor)));
        }
    }
}
