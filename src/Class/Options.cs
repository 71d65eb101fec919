/*
 * Holds the application's display, database, printing and menu settings in one process-wide
 * instance that is loaded from a serialized file and passed to Serialize by Dispose and by the
 * finalizer. GetInstance builds that instance on first use, falling back to a fresh object when
 * the file cannot be read. Most properties only read or write a backing field. A few setters raise
 * OptionChanged, and the Path setter raises RestartNeeded, but only while IsEventable is true,
 * apart from FirstHourToDisplayString, which always raises. CountCardNumber and ClearCardNumber
 * run numbered stored procedures on the database at Path through their own Jet connection.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

using Components.TypeEditors;
using Utils.Misc;
using Utils.Logs;

namespace PhoenixDLL.Class
{
    [Serializable]
    public class Options : Serializer, IDisposable
    {
        public const string VERSION = "BETA 0.9.12" ;
        /// <summary>
        /// The single shared instance; it is null until the first GetInstance call fills it.
        /// </summary>
        private static Options refOptions ;
        private bool vFirstInstance = true ;
        /// <summary>
        /// Gates the events raised by DeckVisible, DeckPosition, MenuImageScalingSize and Path.
        /// Unlike the two delegate fields it is not marked NonSerialized.
        /// </summary>
        private bool vEventable = true ;
        private bool vOptionsOnEachSoft ;
        /// <summary>
        /// Handler lists are NonSerialized, so a deserialized instance starts with no subscribers
        /// and listeners must attach again after each load.
        /// </summary>
        [NonSerialized()] private OnOptionChangedHandler DelegateOptionChangedHandler ;
        [NonSerialized()] private OnRestardNeededHandler DelegateOnRestardNeeded ;
        #region Champs calendrier
        /// <summary>
        /// Month-view colours and fonts with their defaults; their setters store the value without
        /// raising OptionChanged.
        /// </summary>
        protected Color vHeaderBackColor = Color.White ;
        protected Color vHeaderTextColor = Color.Black ;
        protected Font vHeaderTextFont = new Font("Times New Roman",12);

        protected Color vHeaderDayBackColor = Color.White ;
        protected Color vHeaderDayTextColor = Color.Black ;
        protected Font vHeaderDayFont = new Font ("Times New Roman",12);

        protected Color vDaysBackColor = Color.White ;
        protected Color vDaysTextColor = Color.Black ;
        protected Color vDaysBorderColor = Color.Silver ;
        protected Color vDaysNonInMonthColor = Color.Silver ;
        protected Font vDaysFont = new Font ("Times New Roman",12);
        protected Color vToday = Color.Tomato;
        #endregion
        #region Champs journal
        /// <summary>
        /// Day-view defaults; the two fade colours take the system colours in effect when the
        /// object is built.
        /// </summary>
        protected Color vFadeColor1 = SystemColors.ActiveCaption ;
        protected Color vFadeColor2 = SystemColors.ActiveBorder ;
        protected Color vMeetingTextColor = Color.Black ;
        protected Font vMeetingTextFont = new Font("Times New Roman",12);
        protected Color vNonMeetingBackColor = Color.White ;
        /// <summary>
        /// Only the time of day, 08:30, carries meaning; the date part is year 1 at construction.
        /// </summary>
        protected DateTime vFirstHourToDisplay = new DateTime(1,1,1,8,30,00) ;
        /// <summary>
        /// Lines scrolled per wheel step; the setter accepts any value, including zero or negative.
        /// </summary>
        protected int vLineToWheel = 1 ;
        #endregion
        #region Champs Base de données
        /// <summary>
        /// Default database file under the command path; the Path setter replaces it only with a
        /// file that exists.
        /// </summary>
        protected string vBDPath = ApplicationPath.CommandPath + "\\GestionPatient.mdb";
        /// <summary>
        /// Set to the day the object is constructed; the setter accepts any date.
        /// </summary>
        protected DateTime vLastSave = DateTime.Today ;
        protected bool vAutomaticSave = true ;
        protected bool vTestBeforeAdd = true ;
        #endregion
        //Impression des prescriptions
        private string vPrintPrescriptionHeader = "" ;
        private Font vPrintPrescriptionFont = new Font("Times New Roman",8);
        private PrinterSettings vPrinterSettingsPrescriptions = new PrinterSettings();
        private PrinterSettings vPrinterSettingsMeetings = new PrinterSettings();
        //Menus Pata et Pega
        private PataMenu vPataMenu = new PataMenu() ;
        private PegaMenu vPegaMenu = new PegaMenu() ;
        //Menu latéral
        private bool vDeckVisible = true ;
        private DeckPosition vDeckPosition = DeckPosition.Bas ;
        private Size vMenuImageScalingSize = new Size(20,20);

        /// <summary>
        /// Default-path constructor, used by GetInstance when reading fails for a reason other than
        /// a missing file.
        /// </summary>
        protected Options()
            : base(ApplicationPath.CommandPath + "\\Options.srz")
        {
            //Mise a zero de la variable de la registry dans le registre
            RegistryManager.ProcessRegistry();
        }
        /// <summary>
        /// Used when the file is missing: the new object keeps the requested path for its base
        /// Serializer, and RegistryManager.ProcessRegistry is not called.
        /// </summary>
        protected Options(string _Path):base(_Path)
        {
        }
        /// <summary>
        /// Does what Dispose does, so an instance that is never disposed is still serialized when
        /// it is finalized.
        /// </summary>
        ~Options()
        {
             Serialize(this);
        }
        public static Options GetInstance()
        {
            // The registry supplies the file path on every call, but it is used only while no
            // instance exists yet.
            string Path = RegistryManager.Option ;
            if (refOptions == null)
            {
                try
                {
                    refOptions = (Options) Deserialize(Path);
                }
                catch (FileNotFoundException)
                {
                    // A missing file gives a fresh object with default values that keeps the
                    // requested path.
                    refOptions = new Options(Path);
                }
                catch (Exception)
                {
                    // Any other failure falls back to the default Options.srz path beneath
                    // CommandPath.
                    refOptions = new Options();
                }
            }
            return refOptions ;
        }
        #region Propriétés Calendrier
        #region Propriétés Header
        /// <summary>
        /// DisplayName, Category and Description give the label, group and help text shown for a
        /// property in a PropertyGrid; Browsable(false) elsewhere hides a property there.
        /// </summary>
        [DisplayName("Couleur de fond du header"),Category("Affichage du mois - Header"),Description("Initialise la couleur de font du header")]
        public Color HeaderBackColor
        {
            get
            {
                return vHeaderBackColor ;
            }
            set
            {
                vHeaderBackColor = value ;
            }
        }
        [DisplayName("Couleur du texte du header"),Category("Affichage du mois - Header"),Description("Initialise la couleur du texte du header")]
        public Color HeaderTextColor
        {
            get
            {
                return vHeaderTextColor ;
            }
            set
            {
                vHeaderTextColor = value ;
            }
        }
        [DisplayName("Police du header"),Category("Affichage du mois - Header"),Description("Initialise la police du texte du header")]
        public Font HeaderTextFont
        {
            get
            {
                return vHeaderTextFont ;
            }
            set
            {
                vHeaderTextFont = value ;
            }
        }
        #endregion
        #region Propriétés Jour
        [DisplayName("Couleur de fond du header de jour"),Category("Affichage du mois - Header Jours"),Description("Initialise la couleur de fond du header des jours")]
        public Color HeaderDayBackColor
        {
            get
            {
                return vHeaderDayBackColor ;
            }
            set
            {
                vHeaderDayBackColor = value ;
            }
        }
        [DisplayName("Couleur du texte du header de jour"),Category("Affichage du mois - Header Jours"),Description("Initialise la couleur du texte du header des jours")]
        public Color HeaderDayTextColor
        {
            get
            {
                return vHeaderDayTextColor ;
            }
            set
            {
                vHeaderDayTextColor = value ;
            }
        }
        [DisplayName("Police du header de jour"),Category("Affichage du mois - Header Jours"),Description("Initialise la police d'écriture du header des jours")]
        public Font HeaderDayTextFont
        {
            get
            {
                return vHeaderDayFont ;
            }
            set
            {
                vHeaderDayFont = value ;
            }
        }
        #endregion
        #region Propriétés Jours
        [DisplayName("Couleur de fond des jours"),Category("Affichage du mois - Jours"),Description("Initialise la couleur de fond des jours")]
        public Color DaysBackColor
        {
            get
            {
                return vDaysBackColor ;
            }
            set
            {
                vDaysBackColor = value ;
            }
        }
        [DisplayName("Couleur du texte de jours"),Category("Affichage du mois - Jours"),Description("Initialise la couleur de fond des jours")]
        public Color DaysTextColor
        {
            get
            {
                return vDaysTextColor ;
            }
            set
            {
                vDaysTextColor = value ;
            }
        }
        [DisplayName("Couleur de la bordure des jours"),Category("Affichage du mois - Jours"),Description("Initialise la couleur de la bordure des jours")]
        public Color DaysBorderColor
        {
            get
            {
                return vDaysBorderColor ;
            }
            set
            {
                vDaysBorderColor = value ;
            }
        }
        [DisplayName("Couleurs des jours hors mois"),Category("Affichage du mois - Jours"),Description("Initialise le couleur de fond des jours hors du mois")]
        public Color DaysNonInMonthColor
        {
            get
            {
                return vDaysNonInMonthColor ;
            }
            set
            {
                vDaysNonInMonthColor = value ;
            }
        }
        [DisplayName("Police des jours"),Category("Affichage du mois - Jours"),Description("Initialise la police d'affichage des jours")]
        public Font DaysTextFont
        {
            get
            {
                return vDaysFont ;
            }
            set
            {
                vDaysFont = value ;
            }
        }
        [DisplayName("Couleur d'aujourd'hui"),Category("Affichage du mois - Aujourd'hui"),Description("Initialise la couleur du jour d'aujourd'hui")]
        public Color TodayBackColor
        {
            get
            {
                return vToday ;
            }
            set
            {
                vToday = value ;
            }
        }
        #endregion
        #endregion
        #region Propriétés Journal
        [DisplayName("Couleur 1 de fondu d'un rendez-vous"),Category("Affichage du jour"),Description("Initialise le couleur de fondu pour le rendez-vous")]
        public Color FirstMeetingFadeColor
        {
            get
            {
                return vFadeColor1 ;
            }
            set
            {
                vFadeColor1 = value ;
            }
        }
        [DisplayName("Couleur 2 de fondu d'un rendez-vous"),Category("Affichage du jour"),Description("Initialise la deuxième couleur de fond d'un rendez-vous")]
        public Color SecondMeetingFadeColor
        {
            get
            {
                return vFadeColor2 ;
            }
            set
            {
                vFadeColor2 = value ;
            }
        }
        [DisplayName("Couleur d'écriture dans un rendez-vous"),Category("Affichage du jour"),Description("Initialise la couleur d'écriture dans un rendez-vous")]
        public Color MeetingTextColor
        {
            get
            {
                return vMeetingTextColor ;
            }
            set
            {
                vMeetingTextColor = value ;   
            }
        }
        [DisplayName("Police d'écriture dans un rendez-vous"),Category("Affichage du jour"),Description("Initialise la police d'écriture d'un rendez-vous")]
        public Font MeetingTextFont
        {
            get
            {
                return vMeetingTextFont ;
            }
            set
            {
                vMeetingTextFont = value ;   
            }    
        }
        [DisplayName("Couleur de fond d'une heure sans rendez-vous"),Category("Affichage du jour"),Description("Initialise la couleur d'affichage d'une heure hors rendez-vous")]
        public Color NonMeetingBackColor
        {
            get
            {
                return vNonMeetingBackColor ;
            }
            set
            {
                vNonMeetingBackColor = value ;  
            }    
        }
        /// <summary>
        /// The Editor attribute makes the PropertyGrid open UIHourEditor for this string.
        /// </summary>
        [DisplayName("Première heure à afficher dans le jour"),Category("Affichage du jour"),Description("Initialise la première heure à afficher dans la jour"),Editor(typeof(UIHourEditor),typeof(UITypeEditor))]
        public string FirstHourToDisplayString
        {
            get
            {
                // Formatted with ToShortTimeString, so the text follows the current culture, e.g.
                // 08:30 or 8:30 AM.
                return vFirstHourToDisplay.ToShortTimeString() ;
            }
            set
            {
                try
                {
                    // DateTime.Parse of a time-only string fills in today's date, so after a
                    // change the date part is no longer year 1. A string that does not parse
                    // leaves the field unchanged, and the error is logged and rethrown.
                    vFirstHourToDisplay = DateTime.Parse(value) ;
                    // Raises OptionChanged even while IsEventable is false, unlike the other
                    // setters that notify.
                    OnOptionChanged();
                }
                catch (Exception e)
                {
                    Log.Instance.Write(e.Message,this,LogType.Critical);
                    throw ;
                }
            }
        }
        [DisplayName("Sensibilité de la molette de la souris"),Category("Affichage du jour"),Description("Indique le nombre de lignes qui défilent au roulement de la molette de la souris")]
        public int LinesToWheel
        {
            get
            {
                return vLineToWheel ;
            }
            set
            {
                vLineToWheel = value ;  
            }     
        }
        /// <summary>
        /// Read-only DateTime form of the value edited through FirstHourToDisplayString; its date
        /// part depends on how it was last set.
        /// </summary>
        [Browsable(false)]
        public DateTime FirstHourToDisplayDateTime
        {
            get
            {
                return vFirstHourToDisplay ;
            }
        }
        #endregion
		#region Propriétés de Base de données
        [DisplayName("[Expert] Chemin de la base de données"),Editor(typeof(UIPathEditor),typeof(UITypeEditor))]
        [Category("Base de données"),Description("[Expert] Initialise le path de la base de données")]
        public string Path 
        {
            get
            {
                return vBDPath ;
            }
            set
            {
                // Only an existing file is accepted; otherwise FileNotFoundException is thrown and
                // the stored path stays as it was.
                if (File.Exists(value))
                {
                    // Assigning the current path again does nothing: no registry update and no
                    // RestartNeeded.
                    if (vBDPath != value)
                    {
                        vBDPath = value ;
                        RegistryManager.ProcessRegistry();  //Affectation du valeur de path a la variable de registry
                        // A path change raises RestartNeeded rather than OptionChanged; with
                        // IsEventable false the new path is stored silently.
                        if (vEventable)
                            OnRestardNeeded();
                    }
                }
                else
                {
                    throw new FileNotFoundException("Le fichier indiqué n'existe pas!",value);
                }
            }
        }
        /// <summary>
        /// ReadOnly(true) only stops editing in the PropertyGrid; code can still assign the value
        /// through the setter.
        /// </summary>
        [DisplayName("Dernière sauvegarde de la base de données"),Category("Base de données"),Description("Dernière sauvegarde de la base de données"),ReadOnly(true)]
        public DateTime LastDBSave
        {
            get
            {
                return vLastSave ;
            }
            set
            {
                vLastSave = value ;
            }
        }
        [DisplayName("[Expert] Vérification de dernière sauvegarde"),Category("Base de données"),Description("[Expert] Vérifie s'il faut faire une nouvelle sauvegarde de la base de données")]
        public bool AutomaticDBSave
        {
            get
            {
                return vAutomaticSave ;
            }
            set
            {
                vAutomaticSave = value ;
            }
        }
        [DisplayName("[Expert] Test avant de faire un ajout dans le base de données"),Category("Base de données"),Description("[Expert] Indique s'il faut faire un test avant un ajout dans la base de données")]
        public bool TestBeforeAdd
        {
            get
            {
                return vTestBeforeAdd ;
            }
            set
            {
                vTestBeforeAdd = value ;
            }
        }
        #endregion
        #region Propriétés Impressions

        [DisplayName("Texte d'entête des prescriptions"),Category("Impressions - Prescriptions"),Description("Initialise le texte pour l'entête d'impression des prescriptions"),Editor(typeof(Components.TypeEditors.GUI.UILongTextEditor),typeof(UITypeEditor))]
        public string PrintPrescriptionHeader
        {
            get
            {
                return vPrintPrescriptionHeader ;
            }
            set
            {
                vPrintPrescriptionHeader = value ;
            }
        }
        [DisplayName("Police de caractère d'entête des prescriptions"),Category("Impressions - Prescriptions"),Description("Initialise la police d'écriture du headr de prescription")]
        public  Font FontPrescriptionHeader
        {
            get
            {
                return vPrintPrescriptionFont ;
            }
            set
            {
                vPrintPrescriptionFont = value ;
            }
        }
        /// <summary>
        /// PrinterSettings is a reference type, so changes made to the returned object change the
        /// stored settings directly.
        /// </summary>
        [Browsable(false)]
        public PrinterSettings PrinterSettingsPrescritions 
        {
            get
            {
                return vPrinterSettingsPrescriptions ;
            }
            set
            {
                vPrinterSettingsPrescriptions = value ;
            }
        }
        [Browsable(false)]
        public PrinterSettings PrinterSettingsMeetings 
        {
            get
            {
                return vPrinterSettingsMeetings ;
            }
            set
            {
                vPrinterSettingsMeetings = value ;
            }
        }
        #endregion
        #region Propriétés Divers
        [Browsable(false)]
        public bool IsFirstInstance
        {
            get
            {
                return vFirstInstance ;   
            }
            set
            {
                vFirstInstance = value ;    
            }
        }
        /// <summary>
        /// Same as GetInstance(), so reading it may trigger the first load.
        /// </summary>
        [Browsable(false)]
        public static Options Instance
        {
            get
            {
                return GetInstance() ;    
            }
        }
        /// <summary>
        /// Turning this off suppresses events from DeckVisible, DeckPosition, MenuImageScalingSize
        /// and Path; SavedOptions.Undo turns it off while restoring.
        /// </summary>
        [Browsable(false)]
        public bool IsEventable
        {
            get
            {
                return vEventable ;
            }
            set
            {
                vEventable = value ;
            }
        }
        /// <summary>
        /// Returned by reference, so menu positions can be changed in place on the shared object.
        /// </summary>
        [Browsable(false)]
        public PataMenu PataMenu
        {
            get
            {
                return vPataMenu ;
            }
            set
            {
                vPataMenu = value ;
            }
        }
        [Browsable(false)]
        public PegaMenu PegaMenu
        {
            get
            {
                return vPegaMenu ;
            }
            set
            {
                vPegaMenu = value ;
            }
        }
        [DisplayName("Visibilité du menu latéral"),Category("Interface utilisateur"),Description("Indique si le menu latéral est visible ou non")]
        public bool DeckVisible
        {
            get
            {
                return vDeckVisible ;
            }
            set
            {
                // Compares first, so setting the same value raises no event.
                if (vDeckVisible != value)
                {
                    vDeckVisible = value ;
                    if (vEventable)
                        OnOptionChanged() ;
                }
            }
        }
        /// <summary>
        /// Hidden from the grid, and its setter never raises an event.
        /// </summary>
        [DisplayName("Visibilité du menu options"),Category("Interface utilisateur"),Browsable(false),Description("Indique si le menu d'options est visible dans chaque fenêtre")]
        public bool OptionsMenuVisible
        {
            get
            {
                return vOptionsOnEachSoft ;
            }
            set
            {
                vOptionsOnEachSoft = value ;
            }
        }
        [DisplayName("Position du menu latéral"),Category("Interface utilisateur"),Description("Indique la position du menu latéral")]
        public DeckPosition DeckPosition
        {
            get
            {
                return vDeckPosition ;
            }
            set
            {
                if (vDeckPosition != value)
                {
                    vDeckPosition = value ;
                    if (vEventable)
                        OnOptionChanged();
                }
            }
        }
        [DisplayName("Taille des images des menus nomades"),Category("Interface utilisateur"),Description("Indique la taille des images des menus nomades")]
        public Size MenuImageScalingSize
        {
            get
            {
                return vMenuImageScalingSize ;
            }
            set
            {
                vMenuImageScalingSize = value ;
                // Unlike DeckVisible and DeckPosition there is no equality check, so every
                // assignment notifies while IsEventable is true.
                if (vEventable)
                    OnOptionChanged();
            }
        }
        #endregion
        #region Implementation IDisposable
        /// <summary>
        /// Serializes the current settings; refOptions still points to this instance, so it stays
        /// in use afterwards.
        /// </summary>
        public void Dispose()
        {
            Serialize(this);
        }
        #endregion
        #region Implémentation du délégué OnOPtionChanged
        [Browsable(false)]
        public event OnOptionChangedHandler OptionChanged
        {
            // Custom accessors keep subscribers in the NonSerialized field rather than in a
            // compiler-generated one that would be serialized.
            add
            {
                DelegateOptionChangedHandler += value ;
            }
            remove
            {
                DelegateOptionChangedHandler -= value ;
            }
        }
        /// <summary>
        /// Passes this object and an empty EventArgs to each subscriber and does nothing when none
        /// are attached; it does not check IsEventable itself, so callers decide.
        /// </summary>
        protected virtual void OnOptionChanged()
        {
            if (DelegateOptionChangedHandler != null)
                DelegateOptionChangedHandler(this,new EventArgs());
        }
        #endregion
        #region Implémentation du délégué OnRestetNeeded
        [Browsable(false)]
        public event OnRestardNeededHandler RestartNeeded
        {
            add
            {
                DelegateOnRestardNeeded += value ;
            }
            remove
            {
                DelegateOnRestardNeeded -= value ;
            }
        }
        /// <summary>
        /// Same pattern as OnOptionChanged, for the restart notification.
        /// </summary>
        protected virtual void OnRestardNeeded()
        {
            if (DelegateOnRestardNeeded != null)
                DelegateOnRestardNeeded(this,new EventArgs());
        }
        #endregion
        #region Méthodes spécifiques

        /// <summary>
        /// Returns the count from stored procedure COUNT_FicheSupp1 to COUNT_FicheSupp4, chosen by
        /// _CardNumber; any other number throws ArgumentException before a connection is opened.
        /// </summary>
        protected int CountCardNumber(int _CardNumber)
        {
            try
            {
                string ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""";
                // The path comes from the shared instance, not from this object, and is wrapped in
                // double quotes, e.g. a path P gives Provider=Microsoft.Jet.OLEDB.4.0;Data
                // Source="P".
                string Path = GetInstance().Path;
                string Connection = ConnectionString + Path + @"""";
                OleDbConnection Con = new OleDbConnection(Connection);
                OleDbCommand Cmd;
                switch(_CardNumber)
                {
                    case 1:
                        Cmd = new OleDbCommand("COUNT_FicheSupp1",Con);
                        break ;
                    case 2:
                        Cmd = new OleDbCommand("COUNT_FicheSupp2",Con);
                        break ;
                    case 3:
                        Cmd = new OleDbCommand("COUNT_FicheSupp3",Con);
                        break ;
                    case 4:
                        Cmd = new OleDbCommand("COUNT_FicheSupp4",Con);
                        break ;
                    default:
                        throw new ArgumentException("Veuillez choisir un nombre entre 1 et 4 inclus","_CardNumber");
                }
                // The command text is the procedure name, so the command must run as a stored
                // procedure.
                Cmd.CommandType = CommandType.StoredProcedure ;
                OleDbDataAdapter Ad = new OleDbDataAdapter(Cmd);
                Con.Open();
                // The cast requires the query to return a 32-bit integer. The connection is closed
                // even if ExecuteScalar or the cast throws.
                int Result ;
                try
                {
                    Result = (int) Cmd.ExecuteScalar();
                }
                finally
                {
                    Con.Close();
                }
                return Result ;
            }
            catch (Exception )
            {
                throw ;  
            }
        }
        /// <summary>
        /// Does anything only when _IsSkipped is true: the user is asked, and only a Yes answer
        /// runs CLEAR_FicheSupp for the chosen number. With _IsSkipped false or a No answer the
        /// method returns without touching the database.
        /// </summary>
        protected void ClearCardNumber(int _CardNumber,bool _IsSkipped)
        {
            if (_IsSkipped)
            {
                DialogResult res = MessageBox.Show("Cette fiche contient déjà des informations.Faut-il toutes les effacer?","Question",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    string ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""";
                    string Path = GetInstance().Path;
                    string Connection = ConnectionString + Path + @"""";
                    OleDbConnection Con = new OleDbConnection(Connection);
                    OleDbCommand Cmd ;
                    // An out-of-range number is reported only after the user has answered Yes,
                    // because the check sits inside that branch.
                    switch (_CardNumber)
                    {
                        case 1:
                            Cmd = new OleDbCommand("CLEAR_FicheSupp1",Con);
                            break ;
                        case 2:
                            Cmd = new OleDbCommand("CLEAR_FicheSupp2",Con);
                            break ;
                        case 3:
                            Cmd = new OleDbCommand("CLEAR_FicheSupp3",Con);
                            break ;
                        case 4:
                            Cmd = new OleDbCommand("CLEAR_FicheSupp4",Con);
                            break ;
                        default:
                            throw new ArgumentException("Veuillez choisir un nombre entre 1 et 4 inclus","_CardNumber");
                    }
                    Cmd.CommandType = CommandType.StoredProcedure ;
                    OleDbDataAdapter Ad = new OleDbDataAdapter(Cmd);
                    Con.Open();
                    // The finally block closes the connection even when the procedure fails, and
                    // the failure then reaches the caller.
                    try
                    {
                        Cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                        Con.Close();
                    }
                    return ;
                }
            }
        }
        #endregion
    }
}
