/*
 * Declares a COM interface for a shell shortcut object. It reads the shortcut's full path and
 * reads or writes its target and working directory, and Save persists the changes. Each member is
 * reached by its dispatch id, with strings marshalled as BSTR.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary {
	
	
	[ComImport()]
	[Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
	[TypeIdentifier()]
	[DefaultMember("FullName")]
	public interface IWshShortcut {
		
		[DispId(0)]
		string FullName {
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		[DispId(1005)]
		string TargetPath {
			[DispId(1005)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1005)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(1007)]
		string WorkingDirectory {
			[DispId(1007)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1007)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(2001)]
		void Save();
	}
}
