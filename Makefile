MCS = mcs

all: bin/Milavik.Collecteur.dll bin/TestClient.exe

bin/Milavik.Collecteur.dll: stubs/*.cs
	mkdir -p bin
	$(MCS) -target:library -r:System.Xml.dll -out:$@ stubs/*.cs

bin/TestClient.exe: src/Form1.cs bin/Milavik.Collecteur.dll
	$(MCS) -target:winexe -r:System.Windows.Forms.dll -r:System.Drawing.dll -r:bin/Milavik.Collecteur.dll -out:$@ src/Form1.cs

bin/Tests.dll: tests/*.cs bin/TestClient.exe
	$(MCS) -target:library -pkg:nunit -r:System.Windows.Forms.dll -r:bin/TestClient.exe -r:bin/Milavik.Collecteur.dll -out:$@ tests/*.cs

test: all bin/Tests.dll
	xvfb-run -a nunit-console -nologo -noresult bin/Tests.dll

clean:
	rm -rf bin

.PHONY: all test clean
