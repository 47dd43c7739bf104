#!/usr/bin/python3
"""Stand-in for the gateway box (a device), not the box itself.

It serves what the configuration tool and the plugins reach on a box:
  - SFTP on port 22 of the address it is given, for user root and the password it is given,
    from a local folder that plays the box's /data (list, stat, upload, download, rename, delete);
    a wrong user or password is refused;
  - the UDP discovery on port 3216 (OMCC requests, OMCA replies) of the tool's box finder: the find
    request and the commands hostname, licinfo ... SerialCode, cat /usr/version, env | grep of the IP
    settings and getchannels, answered from the state given on the command line. It runs no shell
    command. It hears only on the network interface that holds its address.

Start (Debian's python3-paramiko; port 22 needs root):
  /usr/bin/python3 stubs/box/box.py --address 127.0.0.1 --password secret --data /tmp/box-data \
      [--box-id 00001 --hostname box1 --serial SN0001 --version 1.0.0 --channels 2]
It prints "ready" once both ports listen, and runs until it is killed.
"""

import argparse
import errno
import os
import posixpath
import socket
import subprocess
import sys
import threading

import paramiko

DISCOVERY_PORT = 3216


class Box(object):
	def __init__(self, args):
		self.args = args
		self.data = os.path.abspath(args.data)

	def local(self, path):
		"""Maps a path on the box to the folder; only /data and what lies under it exist."""
		path = posixpath.normpath("/" + path.lstrip("/"))
		if path == "/data":
			return self.data
		if path.startswith("/data/"):
			return os.path.join(self.data, path[len("/data/"):])
		return None


class Server(paramiko.ServerInterface):
	def __init__(self, box):
		self.box = box

	def get_allowed_auths(self, username):
		return "password"

	def check_auth_password(self, username, password):
		if username == "root" and password == self.box.args.password:
			return paramiko.AUTH_SUCCESSFUL
		return paramiko.AUTH_FAILED

	def check_channel_request(self, kind, chanid):
		if kind == "session":
			return paramiko.OPEN_SUCCEEDED
		return paramiko.OPEN_FAILED_ADMINISTRATIVELY_PROHIBITED


class Handle(paramiko.SFTPHandle):
	def stat(self):
		try:
			return paramiko.SFTPAttributes.from_stat(os.fstat(self.readfile.fileno()))
		except OSError as e:
			return paramiko.SFTPServer.convert_errno(e.errno)


class Sftp(paramiko.SFTPServerInterface):
	def __init__(self, server, *args, **kwargs):
		super(Sftp, self).__init__(server, *args, **kwargs)
		self.box = server.box

	def _path(self, path):
		local = self.box.local(path)
		if local is None:
			raise OSError(errno.ENOENT, path)
		return local

	def canonicalize(self, path):
		return posixpath.normpath("/" + path.lstrip("/"))

	def list_folder(self, path):
		try:
			folder = self._path(path)
			out = []
			for name in os.listdir(folder):
				attr = paramiko.SFTPAttributes.from_stat(os.lstat(os.path.join(folder, name)))
				attr.filename = name
				out.append(attr)
			return out
		except OSError as e:
			return paramiko.SFTPServer.convert_errno(e.errno)

	def stat(self, path):
		try:
			return paramiko.SFTPAttributes.from_stat(os.stat(self._path(path)))
		except OSError as e:
			return paramiko.SFTPServer.convert_errno(e.errno)

	lstat = stat

	def open(self, path, flags, attr):
		try:
			fd = os.open(self._path(path), flags | getattr(os, "O_BINARY", 0), 0o644)
			if flags & os.O_WRONLY:
				mode = "ab" if flags & os.O_APPEND else "wb"
			elif flags & os.O_RDWR:
				mode = "a+b" if flags & os.O_APPEND else "r+b"
			else:
				mode = "rb"
			f = os.fdopen(fd, mode)
		except OSError as e:
			return paramiko.SFTPServer.convert_errno(e.errno)
		handle = Handle(flags)
		handle.filename = path
		handle.readfile = f
		handle.writefile = f
		return handle

	def remove(self, path):
		try:
			os.remove(self._path(path))
		except OSError as e:
			return paramiko.SFTPServer.convert_errno(e.errno)
		return paramiko.SFTP_OK

	def rename(self, oldpath, newpath):
		try:
			new = self._path(newpath)
			if os.path.exists(new):
				return paramiko.SFTP_FAILURE
			os.rename(self._path(oldpath), new)
		except OSError as e:
			return paramiko.SFTPServer.convert_errno(e.errno)
		return paramiko.SFTP_OK


def serve_ssh(box, conn, key):
	transport = paramiko.Transport(conn)
	transport.add_server_key(key)
	transport.set_subsystem_handler("sftp", paramiko.SFTPServer, Sftp)
	try:
		transport.start_server(server=Server(box))
	except (paramiko.SSHException, EOFError, OSError):
		transport.close()


def interface_of(address):
	"""Name of the network interface that holds the address, as its first or a further one."""
	for line in subprocess.check_output(["ip", "-o", "-4", "addr", "show"]).decode().splitlines():
		fields = line.split()
		if fields[3].split("/")[0] == address:
			return fields[1].split("@")[0]
	raise SystemExit("no interface holds %s" % address)


def answer(box, text):
	"""The reply to one OMCC request, or None when it is not for this box."""
	a = box.args
	if text.startswith("OMCC 00000markF000"):
		return "OMCA %smarkF000" % a.box_id
	if not text.startswith("OMCC " + a.box_id) or len(text) < 18 or text[14] != "C":
		return None
	session = text[10:14]
	command = text[18:18 + int(text[15:18])]
	if command == "hostname":
		value = a.hostname
	elif command.startswith("licinfo ") and "SerialCode" in command:
		value = a.serial
	elif command == "cat /usr/version":
		value = a.version
	elif command.startswith("env | grep"):
		value = "IP_ADDRESS=%s\nCHANNELS=%d\n" % (a.address, a.channels)
	elif command.startswith("getchannels"):
		value = "".join("%d;" % (n + 1) for n in range(a.channels))
	else:
		return None
	return "OMCA %s%sA%03d%s" % (a.box_id, session, len(value), value)


def serve_discovery(box, udp):
	while True:
		data, sender = udp.recvfrom(2048)
		reply = answer(box, data.decode("ascii", "replace"))
		if reply is not None:
			udp.sendto(reply.encode("ascii"), sender)


def main():
	p = argparse.ArgumentParser(description="Stand-in for the gateway box: SFTP on port 22 and discovery on UDP 3216.")
	p.add_argument("--address", required=True, help="own address, to listen on")
	p.add_argument("--password", required=True, help="password of user root")
	p.add_argument("--data", required=True, help="folder that plays the box's /data")
	p.add_argument("--box-id", default="00001", help="five characters")
	p.add_argument("--hostname", default="box1")
	p.add_argument("--serial", default="SN0001")
	p.add_argument("--version", default="1.0.0")
	p.add_argument("--channels", type=int, default=2)
	args = p.parse_args()
	if len(args.box_id) != 5:
		p.error("--box-id must have five characters")
	box = Box(args)
	os.makedirs(box.data, exist_ok=True)

	key = paramiko.RSAKey.generate(2048)
	tcp = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
	tcp.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
	tcp.bind((args.address, 22))
	tcp.listen(16)

	udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
	udp.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
	udp.setsockopt(socket.SOL_SOCKET, socket.SO_BINDTODEVICE, interface_of(args.address).encode())
	udp.bind(("", DISCOVERY_PORT))
	threading.Thread(target=serve_discovery, args=(box, udp), daemon=True).start()

	print("ready", flush=True)
	while True:
		conn, _ = tcp.accept()
		threading.Thread(target=serve_ssh, args=(box, conn, key), daemon=True).start()


if __name__ == "__main__":
	main()
