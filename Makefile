STUBS = obj/utopiat.Host.dll obj/Produire.Core.dll obj/Produire.WinControl.dll obj/Produire.PGraphics.dll obj/Produire.Data.dll

bin/簡易付箋.exe: src/メイン種類.cs src/簡易付箋.rdrx obj/簡易付箋.PApplication.resources
	mkdir -p bin
	mcs -target:winexe -out:$@ -r:System.Windows.Forms -r:obj/Produire.Core.dll -resource:obj/簡易付箋.PApplication.resources -resource:src/簡易付箋.rdrx,簡易付箋.rdrx src/メイン種類.cs

obj/簡易付箋.PApplication.resources: src/簡易付箋.PApplication.resx $(STUBS)
	resgen $< $@

obj/%.dll: stubs/%.cs
	mkdir -p obj
	mcs -target:library -out:$@ $<

test: bin/簡易付箋.exe
	bash tests/run

.PHONY: test
