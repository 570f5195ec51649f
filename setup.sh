#!/usr/bin/env bash
# Instala os pacotes que faltam, inicia o MariaDB e cria o usuário e os bancos com seus esquemas.
set -euo pipefail
cd "$(dirname "$0")"

pacotes="mono-devel mono-fastcgi-server4 nginx-light mariadb-server"
if ! dpkg -s $pacotes > /dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $pacotes
fi

mariadb-admin ping > /dev/null 2>&1 || service mariadb start

esquemas=src/ZenmeNix/ZenmeNix/DataBase
mariadb -e "CREATE USER IF NOT EXISTS 'zenmenix'@'localhost' IDENTIFIED BY 'zenmenix'"
for banco in calneza:Calneza calneza_homologacao:Calneza sigee:SIGEE; do
    mariadb -e "CREATE DATABASE IF NOT EXISTS ${banco%%:*}; GRANT ALL ON ${banco%%:*}.* TO 'zenmenix'@'localhost'"
    mariadb "${banco%%:*}" < "$esquemas/${banco##*:}.sql"
done
