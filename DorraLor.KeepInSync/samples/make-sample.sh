#!/bin/sh
# Lays out a sample KeepInSync world in DEST (default /tmp/kis-sample), for the README's try:
#   repository/   a folder repository: "SampleApp V1.1.0.kis.xml" (upgrades SampleApp 1.0/0 to 1.1/0)
#                 with its setup SampleApp/"SampleApp V1.1.0.EXE" and MD5, and KeepInSync's own setup
#                 "SP KIS V$KIS_VERSION.EXE" with its .MD5 (1.0.0R13, the built version 1.0.0.13: no
#                 self-upgrade; KIS_VERSION=1.0.1 offers KeepInSync's own upgrade, before any other)
#   common/       what KEEPINSYNC_COMMONDATA names: SampleApp.inst.ini as SampleApp 1.0 installed it, and
#                 KeepInSync/KeepInSync.exe.config, signed, on that repository (UPDATE=Manual asks at
#                 each step, UPDATE=Automatic does not; the first search runs 10 s after the start)
#   apps/         SampleApp, a native program named as the process the *.inst.ini lists (a copy of
#                 sleep), and run-SampleApp, which starts it: KeepInSync closes and restarts it
# The setups are copies of the setup stand-in (stubs/KeepInSyncSetup, built by build.sh).
set -eu
root="$(cd "$(dirname "$0")/../.." && pwd)"
dest="${1:-/tmp/kis-sample}"
KIS_VERSION="${KIS_VERSION:-1.0.0R13}"
UPDATE="${UPDATE:-Manual}"
setup="$root/stubs/KeepInSyncSetup/bin/Debug/KeepInSyncSetup.exe"
[ -f "$setup" ] || { echo "Build first: dotnet build stubs/KeepInSyncSetup/KeepInSyncSetup.csproj" >&2; exit 1; }
md5() { openssl dgst -md5 -binary "$1" | base64; }

rm -rf "$dest"
mkdir -p "$dest/repository/SampleApp" "$dest/common/KeepInSync" "$dest/cache" "$dest/apps"

cp "$setup" "$dest/repository/SampleApp/SampleApp V1.1.0.EXE"
cat > "$dest/repository/SampleApp V1.1.0.kis.xml" <<EOF
<?xml version="1.0"?>
<kis:upgrade xmlns:kis="urn:schemas-dorralor-com:xml-kisupg-V1_0">
  <kis:application>SampleApp</kis:application>
  <kis:version upgradable="1.0/0">1.1/0</kis:version>
  <kis:description>SampleApp 1.1</kis:description>
  <kis:folder>SampleApp</kis:folder>
  <kis:setup size="$(( $(wc -c < "$setup") / 1024 + 1 ))">SampleApp V1.1.0.EXE</kis:setup>
  <kis:MD5>$(md5 "$setup")</kis:MD5>
  <kis:notes>Sample upgrade of SampleApp</kis:notes>
</kis:upgrade>
EOF
cp "$setup" "$dest/repository/SP KIS V$KIS_VERSION.EXE"
md5 "$setup" | tr -d '\n' > "$dest/repository/SP KIS V$KIS_VERSION.EXE.MD5"

cp /bin/sleep "$dest/apps/SampleApp"
printf '#!/bin/sh\nexec "$(dirname "$0")/SampleApp" 3600\n' > "$dest/apps/run-SampleApp"
chmod +x "$dest/apps/SampleApp" "$dest/apps/run-SampleApp"
cat > "$dest/common/SampleApp.inst.ini" <<EOF
[INFO]
VERSION=1.0
[APPLICATION]
NAME=SampleApp
VERSION=1.0/0
PROCESSES=SampleApp
[PROCESS.SampleApp]
APPLICATION=SampleApp
STARTPATH=$dest/apps
EXECUTABLE=run-SampleApp
EOF

# The configuration is written as XmlDocument.OuterXml gives it back, so that its signature (Base64
# SHA1 of that text with signature="") is what KeepInSync computes.
config() {
	printf '<?xml version="1.0" encoding="utf-8"?><configuration><configSections><section name="KeepInSync" type="DorraLor.KeepInSync.Configuration.KeepInSyncConfigurationSection, KeepInSync" /></configSections><appSettings><add key="Version" value="1.0.0.13" /></appSettings>'
	printf '<KeepInSync signature="%s" enable="true" password=""><Update type="%s"><Download type="Manual" enablecache="true" cachetimelife="60" /><Installation type="Manual" silently="true" killrunningapplication="true" restartclosedapplication="true" rebootsystem="false" exitapplicationafterkeepinsyncupgrade="true" /><Distribution enable="false" repository="" /></Update>' "$1" "$UPDATE"
	printf '<Repository type="Folder"><Web host="" username="" password="" /><Folder path="%s" /></Repository><Search type="SystemStartup" time="00:30:00" duetime="10" periodtime="300" /><Application type="Installed" /><Trace level="Off" customlocation="" /><Notifier enableballoon="true" balloonperiodtime="120" /></KeepInSync></configuration>' "$dest/repository"
}
config "$(config "" | openssl dgst -sha1 -binary | base64)" > "$dest/common/KeepInSync/KeepInSync.exe.config"

cat <<EOF
Sample in $dest. Start KeepInSync on it (from $root):
  PATH="$root/stubs/KeepInSyncSetup:\$PATH" KEEPINSYNC_COMMONDATA="$dest/common" KEEPINSYNC_CACHE="$dest/cache" \\
    MONO_IOMAP=all mono DorraLor.KeepInSync/bin/Debug/KeepInSync.exe
EOF
