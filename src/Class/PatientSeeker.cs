using System;
using System.Data;
using System.Data.OleDb;
using Utils.Logs;
using Utils.DataBase;

namespace PhoenixDLL.Class {
    /// <summary>
    /// Every search opens its own connection on Options.Instance.Path, logs any failure and
    /// rethrows it unchanged to the caller.
    /// </summary>
    public static class PatientSeeker {
        /// <summary>
        /// Fonction permettant de rechercher les patients en fonction de leur profession
        /// </summary>
        /// <param name="_Profession">Profession du patient</param>
        /// <returns>Retourne un DataSet</returns>
        public static DataSet SeekByProfession(String _Profession) {
            try {
                OleDbSql vSql = new OleDbSql(Options.Instance.Path);
                DataSet vDSet = new DataSet();
                // The value goes through LIKE without added wildcards, so it matches exactly
                // unless the caller puts % or _ in it.
                vSql.SqlQuery = "SELECT * FROM Patient WHERE Profession LIKE \"" + EscapeSqlString(_Profession) + "\";";
                vSql.ExecuteSql(ref vDSet);

                return vDSet;
            } catch(OleDbException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(InvalidOperationException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(Exception ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            }
        }

        /// <summary>
        /// Fonction permettant de rechercher les patients en fonction de leur date de naissance
        /// </summary>
        /// <param name="_DateOfBirth">Date de naissance du patient</param>
        /// <returns>Retourne un DataSet</returns>
        public static DataSet SeekByDateOfBirth(DateTime _DateOfBirth) {
            try {
                // Builds a zero-padded year/month/day text, e.g. 3 March 1980 gives "1980/03/03";
                // the time of day is dropped.
                String vDateString = _DateOfBirth.Year + "/" + _DateOfBirth.Month.ToString("00") + "/" + _DateOfBirth.Day.ToString("00");
                OleDbSql vSql = new OleDbSql(Options.Instance.Path);
                DataSet vDSet = new DataSet();
                // The birth date is matched through FORMAT with the same year/month/day pattern so
                // that only the date part is compared.
                vSql.SqlQuery = "SELECT * FROM Patient WHERE DateNaissance = FORMAT(\"" + vDateString + "\",\"yyyy/mm/dd\");";
                vSql.ExecuteSql(ref vDSet);

                return vDSet;
            } catch(OleDbException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(InvalidOperationException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(Exception ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            }
        }

        /// <summary>
        /// Fonction permettant de rechercher les patients en fonction de leur date de dernière mise à jour
        /// </summary>
        /// <param name="_LastUpdate">Date de dernière mise à jour du dossier patient</param>
        /// <returns>Retourne un DataSet</returns>
        public static DataSet SeekByLastUpdate(DateTime _LastUpdate) {
            try {
                // Same date text as the birth-date search; only the day of the last update counts.
                String vDateString = _LastUpdate.Year + "/" + _LastUpdate.Month.ToString("00") + "/" + _LastUpdate.Day.ToString("00");
                OleDbSql vSql = new OleDbSql(Options.Instance.Path);
                DataSet vDSet = new DataSet();
                vSql.SqlQuery = "SELECT * FROM Patient WHERE Derniere_MAJ = FORMAT(\"" + vDateString + "\",\"yyyy/mm/dd\");";
                vSql.ExecuteSql(ref vDSet);

                return vDSet;
            } catch(OleDbException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(InvalidOperationException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(Exception ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            }
        }

        /// <summary>
        /// Fonction permettant de rechercher les patients en fonction de leur code postal
        /// </summary>
        /// <param name="_ZipCode">Code postal du patient</param>
        /// <returns>Retourne un DataSet</returns>
        public static DataSet SeekByZipCode(String _ZipCode) {
            try {
                OleDbSql vSql = new OleDbSql(Options.Instance.Path);
                DataSet vDSet = new DataSet();
                // The postcode is compared as text through LIKE, so leading zeros and wildcards
                // typed by the caller are kept.
                vSql.SqlQuery = "SELECT * FROM Patient WHERE Code_Postal LIKE \"" + EscapeSqlString(_ZipCode) + "\";";
                vSql.ExecuteSql(ref vDSet);

                return vDSet;
            } catch(OleDbException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(InvalidOperationException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(Exception ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            }
        }

        /// <summary>
        /// Fonction permettant de rechercher les patients en fonction de leur liue de naissance
        /// </summary>
        /// <param name="_BirthPlace">Lieu de naissance du patient</param>
        /// <returns>Retourne un DataSet</returns>
        public static DataSet SeekByPlaceOfBirth(String _BirthPlace) {
            try {
                OleDbSql vSql = new OleDbSql(Options.Instance.Path);
                DataSet vDSet = new DataSet();
                // Same exact LIKE match as the other text searches; the caller supplies any
                // wildcard.
                vSql.SqlQuery = "SELECT * FROM Patient WHERE Lieu_Naissance LIKE \"" + EscapeSqlString(_BirthPlace) + "\";";
                vSql.ExecuteSql(ref vDSet);

                return vDSet;
            } catch(OleDbException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(InvalidOperationException ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            } catch(Exception ex) {
                Log.Instance.Write(ex, typeof(PatientSeeker), LogType.LOG_ERROR);
                throw;
            }
        }

        /// <summary>
        /// Doubles each double quote so the value stays inside its double-quoted SQL literal, e.g.
        /// a"b becomes a""b. Null stays null.
        /// </summary>
        private static String EscapeSqlString(String _Value) {
            return _Value == null ? null : _Value.Replace("\"", "\"\"");
        }
    }
}
