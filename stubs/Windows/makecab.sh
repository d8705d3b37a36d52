#!/bin/sh
# makecab.exe - stand-in for Windows' cabinet maker (System32\makecab.exe of the stand-in Windows folder),
# installed there by stubs/Makefile. It takes the call the program makes, "makecab /F <directive file>",
# reads the directive file (DDF): the cabinet's folder (DiskDirectoryTemplate), its name (CabinetNameTemplate),
# the report file (RptFileName) and the quoted source files, one a line, and makes the cabinet with gcab
# (files stored without their paths, MSZIP compressed, as makecab does). The report lists what went in.
# Exit code 0 when the cabinet was made.
case "$1" in /F|/f|-F|-f) ;; *) echo "makecab: usage: makecab /F <directive file>" >&2; exit 1 ;; esac
ddf=$2
[ -r "$ddf" ] || { echo "makecab: cannot read the directive file \"$ddf\"" >&2; exit 1; }

value() { sed -e 's/^[^=]*=//' -e 's/^"//' -e 's/"$//'; }
dir=. cab=out.cab report=
set --
while IFS= read -r line || [ -n "$line" ]; do
	line=$(printf '%s' "$line" | tr -d '\r')
	case "$line" in
		.Set\ DiskDirectoryTemplate=*) dir=$(printf '%s' "$line" | value) ;;
		.Set\ CabinetNameTemplate=*) cab=$(printf '%s' "$line" | value) ;;
		.Set\ RptFileName=*) report=$(printf '%s' "$line" | value) ;;
		.*|'') ;;
		*) set -- "$@" "$(printf '%s' "$line" | sed -e 's/^"//' -e 's/"$//')" ;;
	esac
done < "$ddf"
[ $# -gt 0 ] || { echo "makecab: no files in the directive file" >&2; exit 1; }

mkdir -p "$dir" || exit 1
gcab -c -z -n "$dir/$cab" "$@" || exit 1

if [ -n "$report" ]; then
	before=0
	for file in "$@"; do before=$((before + $(wc -c < "$file"))); done
	{
		printf 'MakeCAB Report: %s\r\n\r\n' "$(date)"
		printf 'Total files:      %d\r\n' $#
		printf 'Bytes before:     %d\r\n' $before
		printf 'Bytes after:      %d\r\n' "$(wc -c < "$dir/$cab")"
		printf 'Cabinet:          %s\r\n' "$dir/$cab"
	} > "$dir/$report"
fi
exit 0
