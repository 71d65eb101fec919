/*
 * Takes a snapshot of some of the shared Options settings when constructed and writes it back with
 * Undo. Save copies each covered property from Options.Instance into a private field, and Undo
 * assigns them back with IsEventable off. Colours are copied by value, while fonts, printer
 * settings and the two menu objects are shared references, so later in-place changes to those
 * objects also show in the snapshot. Settings with no field here, such as DeckPosition,
 * LinesToWheel or the first hour to display, are left as they are by Undo.
 */
namespace PhoenixDLL.Class
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    [Serializable]
    public class SavedOptions
    {
        private Color vDaysBackColor;
        private Color vDaysBorderColor;
        private Color vDaysNonInMonthColor;
        private Color vDaysTextColor;
        private Font vDaysTextFont;
        private Color vFirstMeetingFadeColor;
        private Font vFontPrescriptionHeader;
        private Color vHeaderBackColor;
        private Color vHeaderDayBackColor;
        private Color vHeaderDayTextColor;
        private Font vHeaderDayTextFont;
        private Color vHeaderTextColor;
        private Font vHeaderTextFont;
        private bool vIsFirstInstance;
        private Color vMeetingTextColor;
        private Font vMeetingTextFont;
        private Color vNonMeetingBackColor;
        /// <summary>
        /// Holds the same PataMenu object as Options, not a copy; Undo restores the reference, not
        /// the positions it had.
        /// </summary>
        private PataMenu vPataMenu;
        private string vPath;
        private PegaMenu vPegaMenu;
        private PrinterSettings vPrinterSettingsPrescritions;
        private string vPrintPrescriptionHeader;
        private Color vSecondMeetingFadeColor;
        private Color vTodayBackColor;

        /// <summary>
        /// The snapshot is taken at construction; calling Save again later replaces it with the
        /// current values.
        /// </summary>
        public SavedOptions()
        {
            this.Save();
        }

        /// <summary>
        /// Finalization turns events on the shared Options back on, whatever their state was.
        /// </summary>
        ~SavedOptions()
        {
            Options.Instance.IsEventable = true;
        }

        public void Save()
        {
            // Each read goes through Options.Instance, which loads the shared instance if it does
            // not exist yet.
            this.vDaysBackColor = Options.Instance.DaysBackColor;
            this.vDaysBorderColor = Options.Instance.DaysBorderColor;
            this.vDaysNonInMonthColor = Options.Instance.DaysNonInMonthColor;
            this.vDaysTextColor = Options.Instance.DaysTextColor;
            this.vDaysTextFont = Options.Instance.DaysTextFont;
            this.vFirstMeetingFadeColor = Options.Instance.FirstMeetingFadeColor;
            this.vFontPrescriptionHeader = Options.Instance.FontPrescriptionHeader;
            this.vHeaderBackColor = Options.Instance.HeaderBackColor;
            this.vHeaderDayBackColor = Options.Instance.HeaderDayBackColor;
            this.vHeaderDayTextColor = Options.Instance.HeaderDayTextColor;
            this.vHeaderDayTextFont = Options.Instance.HeaderDayTextFont;
            this.vHeaderTextColor = Options.Instance.HeaderTextColor;
            this.vHeaderTextFont = Options.Instance.HeaderTextFont;
            this.vIsFirstInstance = Options.Instance.IsFirstInstance;
            this.vMeetingTextColor = Options.Instance.MeetingTextColor;
            this.vMeetingTextFont = Options.Instance.MeetingTextFont;
            this.vNonMeetingBackColor = Options.Instance.NonMeetingBackColor;
            this.vPataMenu = Options.Instance.PataMenu;
            this.vPath = Options.Instance.Path;
            this.vPegaMenu = Options.Instance.PegaMenu;
            this.vPrinterSettingsPrescritions = Options.Instance.PrinterSettingsPrescritions;
            this.vPrintPrescriptionHeader = Options.Instance.PrintPrescriptionHeader;
            this.vSecondMeetingFadeColor = Options.Instance.SecondMeetingFadeColor;
            this.vTodayBackColor = Options.Instance.TodayBackColor;
        }

        public void Undo()
        {
            // With events off, restoring Path raises no RestartNeeded; none of the other restored
            // setters raises an event.
            Options.Instance.IsEventable = false;
            try
            {
                Options.Instance.DaysBackColor = this.vDaysBackColor;
                Options.Instance.DaysBorderColor = this.vDaysBorderColor;
                Options.Instance.DaysNonInMonthColor = this.vDaysNonInMonthColor;
                Options.Instance.DaysTextColor = this.vDaysTextColor;
                Options.Instance.DaysTextFont = this.vDaysTextFont;
                Options.Instance.FirstMeetingFadeColor = this.vFirstMeetingFadeColor;
                Options.Instance.FontPrescriptionHeader = this.vFontPrescriptionHeader;
                Options.Instance.HeaderBackColor = this.vHeaderBackColor;
                Options.Instance.HeaderDayBackColor = this.vHeaderDayBackColor;
                Options.Instance.HeaderDayTextColor = this.vHeaderDayTextColor;
                Options.Instance.HeaderDayTextFont = this.vHeaderDayTextFont;
                Options.Instance.HeaderTextColor = this.vHeaderTextColor;
                Options.Instance.HeaderTextFont = this.vHeaderTextFont;
                Options.Instance.IsFirstInstance = this.vIsFirstInstance;
                Options.Instance.MeetingTextColor = this.vMeetingTextColor;
                Options.Instance.MeetingTextFont = this.vMeetingTextFont;
                Options.Instance.NonMeetingBackColor = this.vNonMeetingBackColor;
                Options.Instance.PataMenu = this.vPataMenu;
                // The Path setter throws if the saved file no longer exists, which stops the restore
                // here; the finally block still turns events back on.
                Options.Instance.Path = this.vPath;
                Options.Instance.PegaMenu = this.vPegaMenu;
                Options.Instance.PrinterSettingsPrescritions = this.vPrinterSettingsPrescritions;
                Options.Instance.PrintPrescriptionHeader = this.vPrintPrescriptionHeader;
                Options.Instance.SecondMeetingFadeColor = this.vSecondMeetingFadeColor;
                Options.Instance.TodayBackColor = this.vTodayBackColor;
            }
            finally
            {
                // Events are always left on after Undo, even if they were off before it started.
                Options.Instance.IsEventable = true;
            }
        }
    }
}
