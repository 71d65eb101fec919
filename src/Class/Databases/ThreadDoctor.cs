/*
 * Searches doctors by last and first name, run on a worker thread. The constructor stores the
 * typed names and the two specialty flags. ProcessOnName turns the names into LIKE patterns for
 * SELECT_MedecinOnName and passes the call to Show, which fills the seeker form's grid.
 */
using System.Data.OleDb;
using Utils.DataBase;
using PhoenixDLL.GUI.Seekers.Root;

namespace PhoenixDLL.Class.Databases
{
    /// <summary>
    /// Recherche des médecins par nom et prénom, restreinte aux médecins traitants ou aux
    /// homéopathes quand l'une des spécialités est cochée.
    /// </summary>
    public class ThreadDoctor : ThreadSeeker
    {
        private string vNom;
        private string vPrenom;
        private bool vIsMedecin;
        private bool vIsHomeo;

        public ThreadDoctor(string _Nom, string _Prenom, bool _IsMedecin, bool _IsHomeo, fr_RootSeeker _Form)
            : base(_Form)
        {
            vNom = _Nom;
            vPrenom = _Prenom;
            vIsMedecin = _IsMedecin;
            vIsHomeo = _IsHomeo;
        }

        public override void ProcessOnName()
        {
            OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
            SqlManager.PrepareProcedure("SELECT_MedecinOnName");
            // Pattern depends on the SearchOption set on this object before the call, e.g. "DU"
            // gives "DU%" for BeginsWith or "%DU%" for Contains; parameters follow the procedure's
            // order because OLE DB binds by position.
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value = Pattern(vNom);
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value = Pattern(vPrenom);
            SqlManager.Parameters.Add("[_Medecin]", OleDbType.Boolean).Value = vIsMedecin;
            SqlManager.Parameters.Add("[_Homeo]", OleDbType.Boolean).Value = vIsHomeo;
            Show(SqlManager);
        }
    }
}
