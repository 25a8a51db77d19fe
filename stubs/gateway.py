#!/usr/bin/python3
"""Stand-in for the Modbus-to-IEC 61850 gateway device (not the device's own software).

It gives the configuration utility something to talk to on this machine, on 127.0.0.1 only:
  * SSH on --ssh-port (22, the port the utility fixes): user root with --password. SFTP is
    rooted at --root, so /upload/GatewayConfig.toml is <root>/upload/GatewayConfig.toml.
    The commands `date` and `date -s "<time>"` read and set a clock kept for the device as an
    offset; the machine's own clock is never touched.
  * The network-settings service on --net-port (12345): one message per write, one answer:
    GetIP[n] GetMK[n] GetGW[n] GetMC[n], SetIP[n] <value> (and MK, GW, MC) -> "success",
    ConfigAll (writes <root>/network.conf), reset -> "reset", reboot and exit end the connection.
  * The IEC 61850 service on --iec-port (102): the report control blocks of the Gateway.icd in
    <root>/upload, in the line protocol of the client stand-in in stubs/IEC61850/IEC61850.cs.
Run it with Debian's /usr/bin/python3 and python3-asyncssh.
"""
import argparse
import asyncio
import datetime
import os
import sys
import xml.etree.ElementTree as ET

import asyncssh

SCL = '{http://www.iec.ch/61850/2003/SCL}'
DATE_FORMATS = ('%Y-%m-%d %H:%M:%S', '%Y-%m-%d %H:%M', '%Y/%m/%d %H:%M:%S', '%Y-%m-%d')
TRG_BITS = ('dchg', 'qchg', 'dupd', 'period', 'gi')
OPT_BITS = ('seqNum', 'timeStamp', 'reasonCode', 'dataSet', 'dataRef', 'bufOvfl', 'entryID', 'configRef')


class Device:
    def __init__(self, root, password):
        self.root = root
        self.password = password
        self.clock_offset = datetime.timedelta()
        self.network_file = os.path.join(root, 'network.conf')
        self.network = {'IP[1]': '192.168.0.1', 'MK[1]': '255.255.255.0', 'GW[1]': '192.168.0.254',
                        'MC[1]': '00:11:22:33:44:01', 'IP[2]': '192.168.1.1', 'MK[2]': '255.255.255.0',
                        'GW[2]': '192.168.1.254', 'MC[2]': '00:11:22:33:44:02'}
        if os.path.exists(self.network_file):
            with open(self.network_file) as f:
                for line in f:
                    key, _, value = line.strip().partition('=')
                    if key:
                        self.network[key] = value
        self.icd_mtime = None
        self.blocks = {}
        os.makedirs(os.path.join(root, 'upload'), exist_ok=True)

    # --- clock -----------------------------------------------------------------------------
    def now(self):
        return datetime.datetime.utcnow() + self.clock_offset

    def date_command(self, command):
        args = command.strip()[4:].strip()
        if args.startswith('-s'):
            text = args[2:].strip().strip('"\'')
            for fmt in DATE_FORMATS:
                try:
                    chosen = datetime.datetime.strptime(text, fmt)
                    break
                except ValueError:
                    continue
            else:
                return 1, '', 'date: invalid date \u2018%s\u2019\n' % text
            self.clock_offset = chosen - datetime.datetime.utcnow()
        elif args:
            return 1, '', 'date: unsupported option %s\n' % args
        return 0, self.now().strftime('%a %b %e %H:%M:%S UTC %Y') + '\n', ''

    # --- network settings --------------------------------------------------------------------
    def network_message(self, message):
        """Returns the answer, or None when the connection is to end."""
        message = message.strip()
        verb, _, value = message.partition(' ')
        if verb in ('exit', 'reboot'):
            return None
        if verb == 'reset':
            return 'reset'
        if verb == 'ConfigAll':
            with open(self.network_file, 'w') as f:
                f.writelines('%s=%s\n' % item for item in sorted(self.network.items()))
            return 'success'
        key = verb[3:]
        if verb.startswith('Get') and key in self.network:
            return self.network[key]
        if verb.startswith('Set') and key in self.network and value:
            self.network[key] = value.strip()
            return 'success'
        return 'error'

    # --- IEC 61850 report control blocks ------------------------------------------------------
    def load_blocks(self):
        path = os.path.join(self.root, 'upload', 'Gateway.icd')
        mtime = os.path.getmtime(path) if os.path.exists(path) else None
        if mtime == self.icd_mtime:
            return
        self.icd_mtime = mtime
        self.blocks = {}
        if mtime is None:
            return
        scl = ET.parse(path).getroot()
        ied = scl.find(SCL + 'IED')
        for ldevice in ied.iter(SCL + 'LDevice'):
            ln0 = ldevice.find(SCL + 'LN0')
            for rc in ln0.findall(SCL + 'ReportControl'):
                kind = 'BR' if rc.get('buffered') == 'true' else 'RP'
                reference = '%s%s/LLN0.%s.%s' % (ied.get('name'), ldevice.get('inst'), kind, rc.get('name'))
                trg = rc.find(SCL + 'TrgOps')
                opt = rc.find(SCL + 'OptFields')
                self.blocks[reference] = {
                    'rptID': rc.get('rptID', ''), 'datSet': rc.get('datSet', ''), 'intgPd': int(rc.get('intgPd', '0')),
                    'trgOps': sum(1 << i for i, name in enumerate(TRG_BITS) if trg is not None and trg.get(name) == 'true'),
                    'optFlds': sum(1 << i for i, name in enumerate(OPT_BITS) if opt is not None and opt.get(name) == 'true'),
                    'rptEna': 0}

    def iec_request(self, line):
        self.load_blocks()
        verb, _, rest = line.rstrip('\r\n').partition(' ')
        if verb == 'LIST':
            return 'OK ' + ' '.join(self.blocks)
        if verb == 'GET':
            block = self.blocks.get(rest)
            if block is None:
                return 'ERR no report control block ' + rest
            return 'OK %s\t%s\t%d\t%d\t%d\t%d' % (block['rptID'], block['datSet'], block['intgPd'], block['trgOps'],
                                                block['optFlds'], block['rptEna'])
        if verb == 'SET':
            fields = rest.split('\t')
            if len(fields) != 6 or fields[0] not in self.blocks:
                return 'ERR bad SET'
            try:
                self.blocks[fields[0]].update(rptID=fields[1], intgPd=int(fields[2]), trgOps=int(fields[3]),
                                              optFlds=int(fields[4]), rptEna=int(fields[5]))
            except ValueError:
                return 'ERR bad value'
            return 'OK'
        return 'ERR unknown request'


class SSHServer(asyncssh.SSHServer):
    def __init__(self, device):
        self.device = device

    def begin_auth(self, username):
        return True

    def password_auth_supported(self):
        return True

    def validate_password(self, username, password):
        return username == 'root' and password == self.device.password


async def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--root', required=True, help="folder that stands for the device's file system")
    parser.add_argument('--password', required=True, help='SSH password of root')
    parser.add_argument('--host', default='127.0.0.1')
    parser.add_argument('--ssh-port', type=int, default=22)
    parser.add_argument('--net-port', type=int, default=12345)
    parser.add_argument('--iec-port', type=int, default=102)
    args = parser.parse_args()
    root = os.path.abspath(args.root)
    os.makedirs(root, exist_ok=True)
    device = Device(root, args.password)

    async def ssh_process(process):
        command = process.command or ''
        if command.strip().split(' ')[0] == 'date':
            status, out, err = device.date_command(command)
        else:
            status, out, err = 127, '', 'sh: %s: not found\n' % command
        process.stdout.write(out)
        process.stderr.write(err)
        process.exit(status)

    async def network_client(reader, writer):
        while True:
            data = await reader.read(1024)
            if not data:
                break
            answer = device.network_message(data.decode('ascii', 'replace'))
            if answer is None:
                break
            writer.write(answer.encode('ascii'))
            await writer.drain()
        writer.close()

    async def iec_client(reader, writer):
        while True:
            line = await reader.readline()
            if not line:
                break
            writer.write((device.iec_request(line.decode('utf-8')) + '\n').encode('utf-8'))
            await writer.drain()
        writer.close()

    host_key = asyncssh.generate_private_key('ssh-rsa', key_size=2048)
    await asyncssh.create_server(lambda: SSHServer(device), args.host, args.ssh_port, server_host_keys=[host_key], reuse_address=True,
                                 process_factory=ssh_process,
                                 sftp_factory=lambda chan: asyncssh.SFTPServer(chan, chroot=root))
    await asyncio.start_server(network_client, args.host, args.net_port)
    await asyncio.start_server(iec_client, args.host, args.iec_port)
    print('gateway stand-in listening on %s (ssh %d, network %d, iec61850 %d), root %s'
          % (args.host, args.ssh_port, args.net_port, args.iec_port, root), file=sys.stderr, flush=True)
    await asyncio.Event().wait()


if __name__ == '__main__':
    asyncio.run(main())
