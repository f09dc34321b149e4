ENGINE = stubs/engine/engine
EXAMPLE = example/bin/Debug/net48
TESTS = tests/bin/Debug/net48

all: $(ENGINE) library example tests

$(ENGINE): stubs/engine/engine.c
	gcc -O2 -Wall -o $@ $< $$(pkg-config --cflags --libs mono-2 libffi)

library:
	dotnet build src/CoreModule.csproj

example: library
	dotnet build example/Example.csproj

tests: library
	dotnet build tests/Tests.csproj

run: $(ENGINE) example
	$(ENGINE) --device example/device.txt $(EXAMPLE)/CoreModule.dll $(EXAMPLE)/Example.exe

test: $(ENGINE) tests
	$(ENGINE) --device tests/device.txt $(TESTS)/CoreModule.dll $(TESTS)/xunit.console.exe $(TESTS)/Tests.dll -noappdomain

clean:
	rm -rf $(ENGINE) src/bin src/obj example/bin example/obj tests/bin tests/obj

.PHONY: all library example tests run test clean
