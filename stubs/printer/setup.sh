#!/bin/sh
# Printer stand-in: starts CUPS and makes the cups-pdf queue "PDF" the default printer, so that the
# program can print and preview; printed pages land as PDF files in ~/PDF.
S=""; [ "$(id -u)" = 0 ] || S=sudo
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
	$S /usr/sbin/cupsd
	for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
fi
$S lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd
$S lpadmin -d PDF
