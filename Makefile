# Builds the program, its tests and the stand-in native library (stubs/) beside ESTService.exe.
OUT = src/ESTService/bin/Debug/net48

.PHONY: build test run

build:
	dotnet build tests/ESTService.Tests -nologo -v q
	gcc -Wall -shared -fPIC -o $(OUT)/libMiteRoionProtocol.so stubs/MiteRoionProtocol.c

# the test runner loads ESTService.exe from a copy of its own, so the library is found by path
test: build
	LD_LIBRARY_PATH=$(CURDIR)/$(OUT) dotnet test tests/ESTService.Tests --no-build -nologo

run: build
	cd $(OUT) && MITEROION_DEVICES=$(CURDIR)/stubs/devices.txt mono ESTService.exe
