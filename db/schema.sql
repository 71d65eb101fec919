-- Stands in for the Access database GestionPatient.mdb: its tables and saved queries.
SET NAMES utf8mb4;

CREATE TABLE Patient (
  id_Patient INT AUTO_INCREMENT PRIMARY KEY,
  Nom VARCHAR(50) NULL,
  Prenom VARCHAR(50) NULL,
  Lieu_Naissance VARCHAR(50) NULL,
  DateNaissance DATETIME NULL,
  Adresse VARCHAR(100) NULL,
  Code_Postal VARCHAR(50) NULL,
  Profession VARCHAR(50) NULL,
  Ville VARCHAR(50) NULL,
  Telephone_Prive VARCHAR(20) NULL,
  Telephone_Professionel VARCHAR(20) NULL,
  Sexe CHAR(1) NULL,
  Mail VARCHAR(50) NULL,
  id_Reputation INT NULL,
  id_Homeopathe INT NULL,
  id_Medecin INT NULL,
  Motif_1 TEXT NULL,
  Motif_2 TEXT NULL,
  Prem_Consult DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  id_Honoraire INT NULL,
  Derniere_MAJ DATETIME NULL,
  Honoraire INT NOT NULL DEFAULT 0,
  Dette_Patient INT NOT NULL DEFAULT 0,
  Biodynamics TEXT NULL,
  FicheMedicale TEXT NULL,
  HE TEXT NULL,
  Kinergetique TEXT NULL,
  FICHE_SUPPL_1 TEXT NULL,
  FICHE_SUPPL_2 TEXT NULL,
  FICHE_SUPPL_3 TEXT NULL,
  FICHE_SUPPL_4 TEXT NULL
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

CREATE TABLE Medecin (
  id_Medecin INT AUTO_INCREMENT PRIMARY KEY,
  Nom VARCHAR(50) NULL,
  Prenom VARCHAR(50) NULL,
  Adresse VARCHAR(100) NULL,
  CodePostal VARCHAR(50) NULL,
  Ville VARCHAR(50) NULL,
  Telephone VARCHAR(20) NULL,
  Fax VARCHAR(20) NULL,
  Homeopathe BOOLEAN NOT NULL DEFAULT FALSE,
  MedecinTraitant BOOLEAN NOT NULL DEFAULT FALSE
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

CREATE TABLE Reputation (
  id_Reputation INT AUTO_INCREMENT PRIMARY KEY,
  Label VARCHAR(100) NULL
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

CREATE TABLE Honoraire (
  id_Honoraire INT AUTO_INCREMENT PRIMARY KEY,
  Type VARCHAR(100) NULL
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

CREATE TABLE RendezVous (
  id_Rdv INT AUTO_INCREMENT PRIMARY KEY,
  id_Patient INT NOT NULL,
  Debut DATETIME NOT NULL,
  Fin DATETIME NOT NULL,
  Titre VARCHAR(255) NOT NULL DEFAULT '',
  Message TEXT NOT NULL DEFAULT '',
  came_to_rdv BOOLEAN NOT NULL DEFAULT FALSE,
  a_paye BOOLEAN NOT NULL DEFAULT FALSE
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

INSERT INTO Honoraire (Type) VALUES ('Aucune'), ('MGEN'), ('Harmonie Mutuelle'), ('MAAF Santé'), ('Mutuelle Générale');

DELIMITER //

CREATE PROCEDURE INSERT_Patient(p_Nom VARCHAR(50), p_Prenom VARCHAR(50), p_LieuNaissance VARCHAR(50),
  p_DateNaissance DATETIME, p_Adresse VARCHAR(100), p_CodePostal VARCHAR(50), p_Profession VARCHAR(50),
  p_Ville VARCHAR(50), p_TelPrive VARCHAR(20), p_TelPro VARCHAR(20), p_Sexe CHAR(1), p_Mail VARCHAR(50),
  p_IdReputation INT, p_IdHomeopathe INT, p_IdMedecin INT, p_Motif1 TEXT, p_Motif2 TEXT,
  p_PremConsult DATETIME, p_IdHonoraire INT, p_DerniereMAJ DATETIME, p_Honoraire INT, p_Dette INT)
BEGIN
  INSERT INTO Patient (Nom, Prenom, Lieu_Naissance, DateNaissance, Adresse, Code_Postal, Profession, Ville,
    Telephone_Prive, Telephone_Professionel, Sexe, Mail, id_Reputation, id_Homeopathe, id_Medecin,
    Motif_1, Motif_2, Prem_Consult, id_Honoraire, Derniere_MAJ, Honoraire, Dette_Patient)
  VALUES (p_Nom, p_Prenom, p_LieuNaissance, p_DateNaissance, p_Adresse, p_CodePostal, p_Profession, p_Ville,
    p_TelPrive, p_TelPro, p_Sexe, p_Mail, p_IdReputation, p_IdHomeopathe, p_IdMedecin,
    p_Motif1, p_Motif2, IFNULL(p_PremConsult, NOW()), p_IdHonoraire, p_DerniereMAJ,
    IFNULL(p_Honoraire, 0), IFNULL(p_Dette, 0));
END //

CREATE PROCEDURE UPDATE_Patient(p_Id INT, p_Nom VARCHAR(50), p_Prenom VARCHAR(50), p_LieuNaissance VARCHAR(50),
  p_DateNaissance DATETIME, p_Adresse VARCHAR(100), p_CodePostal VARCHAR(50), p_Profession VARCHAR(50),
  p_Ville VARCHAR(50), p_TelPrive VARCHAR(20), p_TelPro VARCHAR(20), p_Sexe CHAR(1), p_Mail VARCHAR(50),
  p_IdReputation INT, p_IdHomeopathe INT, p_IdMedecin INT, p_Motif1 TEXT, p_Motif2 TEXT,
  p_PremConsult DATETIME, p_IdHonoraire INT, p_DerniereMAJ DATETIME, p_Honoraire INT, p_Dette INT)
BEGIN
  UPDATE Patient SET Nom = p_Nom, Prenom = p_Prenom, Lieu_Naissance = p_LieuNaissance,
    DateNaissance = p_DateNaissance, Adresse = p_Adresse, Code_Postal = p_CodePostal,
    Profession = p_Profession, Ville = p_Ville, Telephone_Prive = p_TelPrive,
    Telephone_Professionel = p_TelPro, Sexe = p_Sexe, Mail = p_Mail, id_Reputation = p_IdReputation,
    id_Homeopathe = p_IdHomeopathe, id_Medecin = p_IdMedecin, Motif_1 = p_Motif1, Motif_2 = p_Motif2,
    Prem_Consult = IFNULL(p_PremConsult, Prem_Consult), id_Honoraire = p_IdHonoraire,
    Derniere_MAJ = p_DerniereMAJ, Honoraire = IFNULL(p_Honoraire, 0), Dette_Patient = IFNULL(p_Dette, 0)
  WHERE id_Patient = p_Id;
END //

CREATE PROCEDURE DELETE_Patient(p_Id INT)
BEGIN
  DELETE FROM Patient WHERE id_Patient = p_Id;
END //

CREATE PROCEDURE SELECT_Reputation(p_Id INT)
BEGIN
  SELECT * FROM Reputation WHERE id_Reputation = p_Id;
END //

CREATE PROCEDURE SELECT_MedecinOnID(p_Id INT)
BEGIN
  SELECT * FROM Medecin WHERE id_Medecin = p_Id;
END //

CREATE PROCEDURE SELECT_Honoraire(p_Id INT)
BEGIN
  SELECT * FROM Honoraire WHERE id_Honoraire = p_Id;
END //

CREATE PROCEDURE SELECT_AllHonoraire()
BEGIN
  SELECT * FROM Honoraire ORDER BY Type;
END //

CREATE PROCEDURE UPDATE_MedecinOfPatient(p_IdMedecin INT, p_IdPatient INT)
BEGIN
  UPDATE Patient SET id_Medecin = p_IdMedecin WHERE id_Patient = p_IdPatient;
END //

CREATE PROCEDURE UPDATE_HomeoOfPatient(p_IdHomeopathe INT, p_IdPatient INT)
BEGIN
  UPDATE Patient SET id_Homeopathe = p_IdHomeopathe WHERE id_Patient = p_IdPatient;
END //

CREATE PROCEDURE INSERT_Reputation(p_Label VARCHAR(100))
BEGIN
  INSERT INTO Reputation (Label) VALUES (p_Label);
END //

CREATE PROCEDURE Update_Reputation(p_Label VARCHAR(100), p_Id INT)
BEGIN
  UPDATE Reputation SET Label = p_Label WHERE id_Reputation = p_Id;
END //

CREATE PROCEDURE SELECT_AllReputation()
BEGIN
  SELECT * FROM Reputation ORDER BY Label;
END //

CREATE PROCEDURE INSERT_RendezVous(p_IdPatient INT, p_Debut DATETIME, p_Fin DATETIME, p_Titre VARCHAR(255), p_Message TEXT)
BEGIN
  INSERT INTO RendezVous (id_Patient, Debut, Fin, Titre, Message)
  VALUES (p_IdPatient, p_Debut, p_Fin, IFNULL(p_Titre, ''), IFNULL(p_Message, ''));
END //

CREATE PROCEDURE UPDATE_RendezVous(p_Debut DATETIME, p_Fin DATETIME, p_Message TEXT, p_Titre VARCHAR(255),
  p_IdRdv INT, p_Came BOOLEAN, p_Paye BOOLEAN)
BEGIN
  UPDATE RendezVous SET Debut = p_Debut, Fin = p_Fin, Message = IFNULL(p_Message, ''), Titre = IFNULL(p_Titre, ''),
    came_to_rdv = IFNULL(p_Came, FALSE), a_paye = IFNULL(p_Paye, FALSE)
  WHERE id_Rdv = p_IdRdv;
END //

CREATE PROCEDURE INSERT_Medecin(p_Nom VARCHAR(50), p_Prenom VARCHAR(50), p_Adresse VARCHAR(100),
  p_CodePostal VARCHAR(50), p_Ville VARCHAR(50), p_Telephone VARCHAR(20), p_Fax VARCHAR(20),
  p_Homeopathe BOOLEAN, p_MedecinTraitant BOOLEAN)
BEGIN
  INSERT INTO Medecin (Nom, Prenom, Adresse, CodePostal, Ville, Telephone, Fax, Homeopathe, MedecinTraitant)
  VALUES (p_Nom, p_Prenom, p_Adresse, p_CodePostal, p_Ville, p_Telephone, p_Fax,
    IFNULL(p_Homeopathe, FALSE), IFNULL(p_MedecinTraitant, FALSE));
END //

CREATE PROCEDURE UPDATE_Medecin(p_Id INT, p_Nom VARCHAR(50), p_Prenom VARCHAR(50), p_Adresse VARCHAR(100),
  p_CodePostal VARCHAR(50), p_Ville VARCHAR(50), p_Telephone VARCHAR(20), p_Fax VARCHAR(20),
  p_Homeopathe BOOLEAN, p_MedecinTraitant BOOLEAN)
BEGIN
  UPDATE Medecin SET Nom = p_Nom, Prenom = p_Prenom, Adresse = p_Adresse, CodePostal = p_CodePostal,
    Ville = p_Ville, Telephone = p_Telephone, Fax = p_Fax, Homeopathe = IFNULL(p_Homeopathe, FALSE),
    MedecinTraitant = IFNULL(p_MedecinTraitant, FALSE)
  WHERE id_Medecin = p_Id;
END //

CREATE PROCEDURE DELETE_Medecin(p_Id INT)
BEGIN
  DELETE FROM Medecin WHERE id_Medecin = p_Id;
END //

CREATE PROCEDURE SELECT_PatientOnName(p_Nom VARCHAR(100), p_Prenom VARCHAR(100))
BEGIN
  SELECT * FROM Patient
  WHERE IFNULL(Nom, '') LIKE p_Nom AND IFNULL(Prenom, '') LIKE p_Prenom
  ORDER BY Nom, Prenom;
END //

CREATE PROCEDURE SELECT_MedecinOnName(p_Nom VARCHAR(100), p_Prenom VARCHAR(100),
  p_OnlyMedecinTraitant BOOLEAN, p_OnlyHomeopathe BOOLEAN)
BEGIN
  SELECT * FROM Medecin
  WHERE IFNULL(Nom, '') LIKE p_Nom AND IFNULL(Prenom, '') LIKE p_Prenom
    AND (NOT IFNULL(p_OnlyMedecinTraitant, FALSE) OR MedecinTraitant)
    AND (NOT IFNULL(p_OnlyHomeopathe, FALSE) OR Homeopathe)
  ORDER BY Nom, Prenom;
END //

DELIMITER ;
