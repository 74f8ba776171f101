#!/bin/bash
# Network for the stations stand-in (stubs/Station): a network namespace joined to this machine by
# a veth pair. This machine's side is 10.98.0.1/24; the stations' IP-SB addresses from
# stations.json sit on the far side, where the stand-in runs.
#   stubs/network.sh up PASSWORD   makes the network and starts the stand-in with that password
#   stubs/network.sh down          stops the stand-in and removes the network
set -e
cd "$(dirname "$0")"
NS=elnenex
PC=veth-elnx
FAR=veth-elnx-st
PIDFILE=/tmp/elnenex-stations.pid
LOG=/tmp/elnenex-stations.log

case "$1" in
up)
    [ -n "$2" ] || { echo "usage: $0 up PASSWORD" >&2; exit 2; }
    [ -f Station/bin/Debug/net48/Station.exe ] || dotnet build Station/Station.csproj
    ip netns add $NS
    ip link add $PC type veth peer name $FAR
    ip link set $FAR netns $NS
    ip addr add 10.98.0.1/24 dev $PC
    ip link set $PC up
    ip netns exec $NS ip link set lo up
    # A station that moves drops its old address; the others in that subnet stay.
    ip netns exec $NS sysctl -qw net.ipv4.conf.$FAR.promote_secondaries=1
    for address in $(grep -oE '"(IP-SB address|IP-Addr Service)": "[0-9.]+"' stations.json | grep -oE '[0-9]+(\.[0-9]+){3}'); do
        ip netns exec $NS ip addr add $address/24 dev $FAR
        # Stations outside 10.98.0.0/24 are routed through the pair as well.
        case $address in 10.98.0.*) ;; *) ip route replace ${address%.*}.0/24 dev $PC ;; esac
    done
    ip netns exec $NS ip link set $FAR up
    ip netns exec $NS ip route add default via 10.98.0.1 dev $FAR
    # Multicast to the stations' group and broadcasts from 10.98.0.1 leave through the pair.
    ip route replace 239.255.98.2/32 dev $PC
    ip netns exec $NS ip route add 224.0.0.0/4 dev $FAR
    ip netns exec $NS mono Station/bin/Debug/net48/Station.exe "$2" stations.json > $LOG 2>&1 &
    echo $! > $PIDFILE
    sleep 2
    cat $LOG
    ;;
down)
    [ -f $PIDFILE ] && kill "$(cat $PIDFILE)" 2>/dev/null || true
    rm -f $PIDFILE
    ip netns del $NS 2>/dev/null || true
    ip link del $PC 2>/dev/null || true
    ip route del 239.255.98.2/32 2>/dev/null || true
    ;;
*)
    echo "usage: $0 up PASSWORD | down" >&2
    exit 2
    ;;
esac
