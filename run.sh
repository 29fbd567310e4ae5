#!/bin/sh
# Starts the server stand-in on 127.0.0.1:5000 and the app on the Device (commands on stdin, see
# stubs/Device/Phone.cs), with a home folder of its own: .run/home. The app keeps settings.json,
# state.json and its cache in its personal folder, .run/home/Documents.
# Arguments go to the Device (a file path: the file opened with the app from another app).
cd "$(dirname "$0")"
url=http://127.0.0.1:5000
home="$PWD/.run/home"
mkdir -p "$home/Documents"
[ -f "$home/Documents/settings.json" ] || echo "{\"ServiceUri\":\"$url\",\"IdServiceUri\":\"$url\",\"AuthUri\":\"$url/auth/token\",\"SiteAuthUri\":\"$url/1.0/admin/sso_login.json\"}" > "$home/Documents/settings.json"
dotnet build -v q -nologo stubs/Server && dotnet build -v q -nologo stubs/Device || exit 1
dotnet stubs/Server/bin/Debug/net10.0/Client.Server.dll --urls $url >/dev/null &
server=$!
trap 'kill $server' EXIT
sleep 3
HOME="$home" dotnet stubs/Device/bin/Debug/net10.0/Client.Device.dll "$@"
