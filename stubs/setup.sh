#!/bin/bash
# Stand-in for the Hadoop Hive server: builds a SQLite database from hive.sql and registers it with
# unixODBC under the DSN that HadoopDataAccessLayer opens, on Debian's SQLite ODBC driver (SQLite3).
set -e
here=$(cd "$(dirname "$0")" && pwd)
rm -f "$here/hive.db"
sqlite3 "$here/hive.db" < "$here/hive.sql"
printf '[Microsost C# Hadoop]\nDriver=SQLite3\nDatabase=%s\n' "$here/hive.db" | odbcinst -i -s -l -r
