#!/bin/sh
# Stand-in for a serial scale (terazi), which is not here. Not part of the product.
# Makes a pseudo-terminal with socat, linked at <port> (e.g. ./COM3 beside the program), and sends the
# weight on it five times a second in the line format of the scale model that Lib.Tem reads (Ayar.TeraziModel).
# Usage: terazi.sh <port link> <weight, e.g. 1.250> [model, default "TEM EGE NT"]
export LC_ALL=C
if [ "$1" = "--yaz" ]; then
    w=$(printf '%.3f' "$TERAZI_AGIRLIK")
    case "$TERAZI_MODEL" in
        "SELES")          satir=$(printf 'ST,GS,%7skg' "$w") ;;
        "TEM TNT015")     satir=$(printf 'ST,GS,+  %06.3fkg' "$TERAZI_AGIRLIK") ;;
        "WINTEC")         satir=$(printf 'WGT: %6s kg P' "$w") ;;
        "CAS ER JR"*)     satir=$(printf 'S%8skg' "$w") ;;
        *)                satir=$(printf '+%8skg' "$w") ;;
    esac
    while :; do printf '%s\r\n' "$satir"; sleep 0.2; done
fi
export TERAZI_AGIRLIK="$2" TERAZI_MODEL="${3:-TEM EGE NT}"
exec socat pty,raw,echo=0,link="$1" EXEC:"$0 --yaz"
