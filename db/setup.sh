#!/bin/bash
# Builds a fresh GestionPatient MariaDB database (the stand-in for the Access file) and its user.
set -e
cd "$(dirname "$0")"
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  /etc/init.d/mariadb start >/dev/null
fi
mariadb -uroot <<'SQL'
DROP DATABASE IF EXISTS GestionPatient;
CREATE DATABASE GestionPatient CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE USER IF NOT EXISTS 'phoenix'@'localhost' IDENTIFIED BY 'phoenix';
CREATE USER IF NOT EXISTS 'phoenix'@'127.0.0.1' IDENTIFIED BY 'phoenix';
GRANT ALL PRIVILEGES ON GestionPatient.* TO 'phoenix'@'localhost', 'phoenix'@'127.0.0.1';
GRANT EXECUTE ON GestionPatient.* TO 'phoenix'@'localhost', 'phoenix'@'127.0.0.1';
SQL
mariadb -uroot GestionPatient < schema.sql
