#!/usr/bin/env bash
# Installs and starts the MariaDB (Sti3) and Firebird (OnClick, Planas) servers of this machine on
# 127.0.0.1, with the user galletor / galletor, and loads the sample databases of Tests/dados.
#   bash db/servidores.sh iniciar   # install, start what is not running, load the sample data
#   bash db/servidores.sh parar     # stop only the servers that "iniciar" started
set -e
cd "$(dirname "$0")/.."
estado=/tmp/galletor-servidores-iniciados
fbconf=/etc/firebird/3.0

iniciar() {
    local faltam=()
    command -v mysqld >/dev/null || command -v mariadbd >/dev/null || faltam+=(mariadb-server)
    [ -x /usr/sbin/firebird ] || faltam+=(firebird3.0-server)
    command -v isql-fb >/dev/null || faltam+=(firebird3.0-utils)
    if [ ${#faltam[@]} -gt 0 ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${faltam[@]}" >/dev/null
    fi

    if ! mysqladmin ping >/dev/null 2>&1; then
        service mariadb start >/dev/null
        echo mariadb >> "$estado"
    fi
    mysql -e "CREATE USER IF NOT EXISTS 'galletor'@'localhost' IDENTIFIED BY 'galletor';
              CREATE USER IF NOT EXISTS 'galletor'@'127.0.0.1' IDENTIFIED BY 'galletor';
              GRANT ALL ON sti3.* TO 'galletor'@'localhost'; GRANT ALL ON sti3.* TO 'galletor'@'127.0.0.1';"
    mysql < Tests/dados/sti3.sql

    for base in onclick planas; do
        grep -q "^$base = " $fbconf/databases.conf || echo "$base = /var/lib/firebird/3.0/data/galletor_$base.fdb" >> $fbconf/databases.conf
    done
    if ! pgrep -x firebird >/dev/null; then
        service firebird3.0 start >/dev/null
        echo firebird3.0 >> "$estado"
        sleep 2
    fi
    local senha
    senha=$(sed -n 's/^ISC_PASSWORD="\?\([^"]*\)"\?$/\1/p' $fbconf/SYSDBA.password)
    gsec -user SYSDBA -password "$senha" -modify galletor -pw galletor -admin yes 2>/dev/null ||
        gsec -user SYSDBA -password "$senha" -add galletor -pw galletor -admin yes
    local fb=(isql-fb -q -user galletor -password galletor -role 'RDB$ADMIN')
    for base in onclick planas; do
        echo "drop database;" | "${fb[@]}" "127.0.0.1:$base" 2>/dev/null || true
        echo "create database '127.0.0.1:$base' default character set UTF8;" | "${fb[@]}"
        "${fb[@]}" -ch UTF8 "127.0.0.1:$base" -i Tests/dados/$base.sql
    done
}

parar() {
    [ -f "$estado" ] || return 0
    while read -r servico; do
        service "$servico" stop >/dev/null || true
    done < "$estado"
    rm -f "$estado"
}

"$@"
