#!/bin/sh
# Packt jede Quelltabelle <Name>.txt dieses Ordners als einzigen Eintrag in <Name>.zip, so wie
# BT_AllgemeineFunktionen.EntpackenZip sie liest. In Begrenzungen und Produktattribute enden die
# Sätze mit '$': dort dienen die Zeilenumbrüche der Quelle nur dem Lesen und werden entfernt.
cd "$(dirname "$0")"
for quelle in *.txt; do
  name="${quelle%.txt}"
  tmp="$(mktemp -d)"
  case "$name" in
    Begrenzungen|Produktattribute) tr -d '\r\n' < "$quelle" > "$tmp/$name.txt" ;;
    *) cp "$quelle" "$tmp/$name.txt" ;;
  esac
  touch -t 202601010000 "$tmp/$name.txt"
  rm -f "$name.zip"
  (cd "$tmp" && zip -q -X "$OLDPWD/$name.zip" "$name.txt")
  rm -rf "$tmp"
done
# The build does not see a changed zip behind a ResXFileRef: touching the .resx files makes it embed them again.
touch ../Resources.resx ../../PIB/Summary.resx
