// MakeDevRemLibImage - stand-in for the PE image of the program's own native helper library
// (devremlib.dll), which can't be had here. The program bundles it as the resources devremlib_dll_32_gz
// and devremlib_dll_64_gz, extracts it into its Libraries folder and reads from it what Windows' loader
// and version API show: the machine type, the link time stamp of the file header and the version
// resource (ProductVersion, FileVersion, ...). This writes such an image: a DLL with one .rsrc section
// that holds the version resource and nothing to run; the library's two functions are met under Mono by
// libdevremlib.so (stubs/win32/devremlib.c). The link time stamp is the time the image is made.
// The stand-in Windows folder's placeholder files with a version resource (stubs/Windows/MakeWindows.cs) are
// made by VersionedImage too, the packages of the iexpress.exe stand-in (stubs/Windows/iexpress.cs) by Image.
//
//   mono MakeDevRemLibImage.exe <x86|x64> <version a.b.c.d> <output file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

static class MakeDevRemLibImage
{
	const int FileAlignment = 0x200;
	const int SectionAlignment = 0x1000;
	const int ResourceRva = 0x1000;

	static int Main(string[] args)
	{
		if (args.Length != 3 || (args[0] != "x86" && args[0] != "x64"))
		{
			Console.Error.WriteLine("usage: MakeDevRemLibImage.exe <x86|x64> <version a.b.c.d> <output file>");
			return 2;
		}
		Version version = new Version(args[1]);
		File.WriteAllBytes(args[2], VersionedImage(args[0] == "x64", version, new[]
		{
			new[] { "CompanyName", "Device Remover" },
			new[] { "FileDescription", "Device Remover Helper Library" },
			new[] { "FileVersion", version.ToString() },
			new[] { "InternalName", "devremlib" },
			new[] { "OriginalFilename", "devremlib.dll" },
			new[] { "ProductName", "Device Remover" },
			new[] { "ProductVersion", version.ToString() },
		}));
		return 0;
	}

	/// <summary>A DLL image whose only content is a version resource with these version numbers and strings (name, value).</summary>
	internal static byte[] VersionedImage(bool is64, Version version, string[][] strings)
	{
		return Image(is64, true, new List<object[]> { new object[] { 16, 1, VersionResource(version, strings) } });
	}

	/// <summary>DOS header, NT headers (PE32 or PE32+), one section header, then the .rsrc section with these resources
	/// (type id, name: id or string, data).</summary>
	internal static byte[] Image(bool is64, bool dll, List<object[]> resourceList)
	{
		byte[] resources = ResourceSection(resourceList);
		int rawSize = Align(resources.Length, FileAlignment);
		var stream = new MemoryStream();
		var w = new BinaryWriter(stream);

		// DOS header: "MZ" and e_lfanew (the program reads the offset of the PE header from byte 60 only).
		w.Write((ushort)0x5A4D);
		stream.Position = 60;
		w.Write(0x40);

		stream.Position = 0x40;
		w.Write(0x00004550); // "PE\0\0"
		// File header.
		w.Write((ushort)(is64 ? 0x8664 : 0x014C)); // Machine
		w.Write((ushort)1); // NumberOfSections
		w.Write((uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds); // TimeDateStamp
		w.Write(0); // PointerToSymbolTable
		w.Write(0); // NumberOfSymbols
		w.Write((ushort)(is64 ? 240 : 224)); // SizeOfOptionalHeader
		w.Write((ushort)((is64 ? 0x0022 : 0x0102) | (dll ? 0x2000 : 0))); // EXECUTABLE_IMAGE | (LARGE_ADDRESS_AWARE or 32BIT_MACHINE) | DLL

		// Optional header.
		w.Write((ushort)(is64 ? 0x20B : 0x10B)); // Magic
		w.Write((byte)10); w.Write((byte)0); // Linker version
		w.Write(0); // SizeOfCode
		w.Write(rawSize); // SizeOfInitializedData
		w.Write(0); // SizeOfUninitializedData
		w.Write(0); // AddressOfEntryPoint: none, nothing runs
		w.Write(ResourceRva); // BaseOfCode
		if (is64)
			w.Write((ulong)0x180000000);
		else
		{
			w.Write(ResourceRva); // BaseOfData
			w.Write(0x10000000); // ImageBase
		}
		w.Write(SectionAlignment);
		w.Write(FileAlignment);
		w.Write((ushort)6); w.Write((ushort)1); // OperatingSystemVersion 6.1
		w.Write((ushort)0); w.Write((ushort)0); // ImageVersion
		w.Write((ushort)6); w.Write((ushort)1); // SubsystemVersion 6.1
		w.Write(0); // Win32VersionValue
		w.Write(ResourceRva + Align(resources.Length, SectionAlignment)); // SizeOfImage
		w.Write(FileAlignment); // SizeOfHeaders
		w.Write(0); // CheckSum
		w.Write((ushort)2); // Subsystem: Windows GUI
		w.Write((ushort)0x0140); // DllCharacteristics: DYNAMIC_BASE | NX_COMPAT
		foreach (ulong size in new ulong[] { 0x100000, 0x1000, 0x100000, 0x1000 }) // stack and heap reserve/commit
		{
			if (is64) w.Write(size); else w.Write((uint)size);
		}
		w.Write(0); // LoaderFlags
		w.Write(16); // NumberOfRvaAndSizes
		for (int directory = 0; directory < 16; directory++)
		{
			// Only the resource directory (entry 2) is present.
			w.Write(directory == 2 ? ResourceRva : 0);
			w.Write(directory == 2 ? resources.Length : 0);
		}

		// Section header.
		w.Write(Encoding.ASCII.GetBytes(".rsrc\0\0\0"));
		w.Write(resources.Length); // VirtualSize
		w.Write(ResourceRva); // VirtualAddress
		w.Write(rawSize); // SizeOfRawData
		w.Write(FileAlignment); // PointerToRawData
		w.Write(0); w.Write(0); // relocations, line numbers
		w.Write((ushort)0); w.Write((ushort)0);
		w.Write(0x40000040); // INITIALIZED_DATA | MEM_READ

		stream.Position = FileAlignment;
		w.Write(resources);
		stream.SetLength(FileAlignment + rawSize);
		return stream.ToArray();
	}

	/// <summary>The .rsrc section: the directory of types, a directory of names under each type (string names first,
	/// in ordinal order, then ids), one language (0x0409) under each name, then the data entries, the name strings and the data.</summary>
	static byte[] ResourceSection(List<object[]> resources)
	{
		resources.Sort((a, b) => (int)a[0] != (int)b[0] ? ((int)a[0]).CompareTo((int)b[0]) : a[1] is string != b[1] is string ? (a[1] is string ? -1 : 1)
			: a[1] is string ? string.CompareOrdinal((string)a[1], (string)b[1]) : ((int)a[1]).CompareTo((int)b[1]));
		var types = new List<int>();
		foreach (object[] resource in resources)
			if (!types.Contains((int)resource[0]))
				types.Add((int)resource[0]);
		int count = resources.Count, nameDirectories = 16 + 8 * types.Count, languageDirectories = nameDirectories + 16 * types.Count + 8 * count;
		int dataEntries = languageDirectories + 24 * count, end = dataEntries + 16 * count;
		var offsets = new int[count, 2]; // of the name string and of the data
		for (int i = 0; i < count; i++)
			if (resources[i][1] is string) { offsets[i, 0] = end; end += 2 + 2 * ((string)resources[i][1]).Length; }
		for (int i = 0; i < count; i++) { end = Align(end, 8); offsets[i, 1] = end; end += ((byte[])resources[i][2]).Length; }

		var stream = new MemoryStream();
		var w = new BinaryWriter(stream);
		DirectoryHeader(w, 0, types.Count);
		for (int t = 0, before = 0; t < types.Count; before += resources.FindAll(r => (int)r[0] == types[t]).Count, t++)
		{
			w.Write(types[t]);
			w.Write(0x80000000 | (uint)(nameDirectories + 16 * t + 8 * before));
		}
		for (int i = 0; i < count; i++)
		{
			List<object[]> names = resources.FindAll(r => (int)r[0] == (int)resources[i][0]);
			if (names[0] == resources[i])
				DirectoryHeader(w, names.FindAll(r => r[1] is string).Count, names.FindAll(r => !(r[1] is string)).Count);
			w.Write(resources[i][1] is string ? 0x80000000 | (uint)offsets[i, 0] : (uint)(int)resources[i][1]);
			w.Write(0x80000000 | (uint)(languageDirectories + 24 * i));
		}
		for (int i = 0; i < count; i++)
		{
			DirectoryHeader(w, 0, 1);
			w.Write(0x0409);
			w.Write(dataEntries + 16 * i);
		}
		for (int i = 0; i < count; i++)
		{
			w.Write(ResourceRva + offsets[i, 1]); // data RVA
			w.Write(((byte[])resources[i][2]).Length);
			w.Write(0); w.Write(0); // code page, reserved
		}
		for (int i = 0; i < count; i++)
		{
			if (resources[i][1] is string)
			{
				w.Write((ushort)((string)resources[i][1]).Length);
				w.Write(Encoding.Unicode.GetBytes((string)resources[i][1]));
			}
		}
		for (int i = 0; i < count; i++)
		{
			stream.SetLength(offsets[i, 1]);
			stream.Position = offsets[i, 1];
			w.Write((byte[])resources[i][2]);
		}
		return stream.ToArray();
	}

	/// <summary>A resource directory's header: characteristics, time stamp, version, the numbers of named and of id entries.</summary>
	static void DirectoryHeader(BinaryWriter w, int named, int ids)
	{
		w.Write(0); w.Write(0);
		w.Write((ushort)0); w.Write((ushort)0);
		w.Write((ushort)named); w.Write((ushort)ids);
	}

	/// <summary>VS_VERSIONINFO with VS_FIXEDFILEINFO, a StringFileInfo (040904b0) and the VarFileInfo.</summary>
	static byte[] VersionResource(Version version, string[][] stringValues)
	{
		var fixedInfo = new MemoryStream();
		var f = new BinaryWriter(fixedInfo);
		uint ms = (uint)(version.Major << 16 | version.Minor), ls = (uint)(version.Build << 16 | version.Revision);
		f.Write(0xFEEF04BD); f.Write(0x00010000);
		f.Write(ms); f.Write(ls); // file version
		f.Write(ms); f.Write(ls); // product version
		f.Write(0x3F); f.Write(0); // file flags mask, file flags
		f.Write(0x00040004); // VOS_NT_WINDOWS32
		f.Write(2); f.Write(0); // VFT_DLL, no subtype
		f.Write(0); f.Write(0); // file date

		var strings = new List<byte[]>();
		foreach (var pair in stringValues)
			strings.Add(Block(pair[0], Encoding.Unicode.GetBytes(pair[1] + "\0"), pair[1].Length + 1, 1));

		byte[] stringFileInfo = Block("StringFileInfo", new byte[0], 0, 1, Block("040904b0", new byte[0], 0, 1, strings.ToArray()));
		byte[] varFileInfo = Block("VarFileInfo", new byte[0], 0, 1, Block("Translation", BitConverter.GetBytes(0x04B00409), 4, 0));
		return Block("VS_VERSION_INFO", fixedInfo.ToArray(), (int)fixedInfo.Length, 0, stringFileInfo, varFileInfo);
	}

	/// <summary>One version block: wLength, wValueLength, wType, the key, the value and the children, 32-bit aligned.</summary>
	static byte[] Block(string key, byte[] value, int valueLength, int type, params byte[][] children)
	{
		var stream = new MemoryStream();
		var w = new BinaryWriter(stream);
		w.Write((ushort)0); w.Write((ushort)valueLength); w.Write((ushort)type);
		w.Write(Encoding.Unicode.GetBytes(key + "\0"));
		Pad(stream);
		w.Write(value);
		foreach (byte[] child in children)
		{
			Pad(stream);
			w.Write(child);
		}
		stream.Position = 0;
		w.Write((ushort)stream.Length);
		stream.Position = stream.Length;
		Pad(stream);
		return stream.ToArray();
	}

	static void Pad(MemoryStream stream)
	{
		while (stream.Length % 4 != 0)
			stream.WriteByte(0);
		stream.Position = stream.Length;
	}

	static int Align(int value, int alignment)
	{
		return (value + alignment - 1) / alignment * alignment;
	}
}
