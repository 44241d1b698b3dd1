/*
 * Hosts a COM view control on a Windows Forms form and exposes its properties and methods as .NET
 * members. AxHost creates the control from the class ID, and AttachInterfaces stores its
 * IPDFXCview2 interface in ocx. CreateSink then connects an AxCoPDFXCviewEventMulticaster, so
 * events raised by the control reach this wrapper's OnEvent event. Every member first checks ocx
 * and throws InvalidActiveXStateException while it is null. Most overloads forward directly and
 * fill omitted flags with 0. Five short overloads instead call the interface through reflection
 * and read out-arguments back from the argument array.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AxPDFXCviewAxLib
{
	/// <summary>
	/// Makes OnEvent the event the form designer wires up by default for this control.
	/// </summary>
	[ DefaultEvent( "OnEvent" ) ]
	[ AxHost.Clsid( "{fe36f0f3-f082-41b7-9eed-772505a7c054}" ) ]
	[ DesignTimeVisible( true ) ]
	public class AxCoPDFXCview : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Holds the control's interface once AttachInterfaces succeeds. Every member checks it for
		/// null before forwarding, and CreateSink connects events to it.
		/// </summary>
		private PDFXCviewAxLib.IPDFXCview2 ocx = null;
	
		/// <summary>
		/// Receives the control's events over COM and hands them to RaiseOnOnEvent; it is created
		/// in CreateSink.
		/// </summary>
		private AxCoPDFXCviewEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Connection to the control's event source, made in CreateSink; DetachSink disconnects
		/// through it.
		/// </summary>
		private ConnectionPointCookie cookie;
	
		/// <summary>
		/// The class ID string matches the Clsid attribute, and AxHost creates the control from it.
		/// </summary>
		public AxCoPDFXCview() : base( "fe36f0f3-f082-41b7-9eed-772505a7c054" )
		{
		}

		/// <summary>
		/// Hidden from designer serialization, so generated form code neither reads nor writes this
		/// property; before the control exists, either accessor throws.
		/// </summary>
		[ DispId( 30 ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual System.String Src
		{
			get
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "Src", AxHost.ActiveXInvokeKind.PropertyGet );
				}
				return ocx.Src;
			}
			set
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "Src", AxHost.ActiveXInvokeKind.PropertySet );
				}
				ocx.Src = value;
			}
		}
		
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ DispId( 31 ) ]
		public virtual System.String SettingsURL
		{
			get
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "SettingsURL", AxHost.ActiveXInvokeKind.PropertyGet );
				}
				return ocx.SettingsURL;
			}
			set
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "SettingsURL", AxHost.ActiveXInvokeKind.PropertySet );
				}
				ocx.SettingsURL = value;
			}
		}
		
		[ DispId( 32 ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool ReadOnly
		{
			get
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "ReadOnly", AxHost.ActiveXInvokeKind.PropertyGet );
				}
				return ocx.ReadOnly;
			}
			set
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "ReadOnly", AxHost.ActiveXInvokeKind.PropertySet );
				}
				ocx.ReadOnly = value;
			}
		}
		
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ DispId( 33 ) ]
		public virtual bool AllowAccelerators
		{
			get
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "AllowAccelerators", AxHost.ActiveXInvokeKind.PropertyGet );
				}
				return ocx.AllowAccelerators;
			}
			set
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "AllowAccelerators", AxHost.ActiveXInvokeKind.PropertySet );
				}
				ocx.AllowAccelerators = value;
			}
		}
		
		[ DispId( 34 ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool LockedView
		{
			get
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "LockedView", AxHost.ActiveXInvokeKind.PropertyGet );
				}
				return ocx.LockedView;
			}
			set
			{
				if ( ocx == null ) 
				{
					throw new AxHost.InvalidActiveXStateException( "LockedView", AxHost.ActiveXInvokeKind.PropertySet );
				}
				ocx.LockedView = value;
			}
		}


		/// <summary>
		/// Raised through RaiseOnOnEvent for each event the control fires. A handler can answer the
		/// control by setting dataOut on the event object.
		/// </summary>
		public event _IPDFXCviewEvents_OnEventEventHandler OnEvent;

		/// <summary>
		/// Forwards with flags 0; the overload below passes the caller's flags instead.
		/// </summary>
		public virtual void DoVerb( System.String objectName, System.String operationName, System.Object dataIn, out System.Object dataOut )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "DoVerb", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.DoVerb( objectName, operationName, dataIn, out dataOut, 0 );
		}
	
		public virtual void DoVerb( System.String objectName, System.String operationName, System.Object dataIn, out System.Object dataOut, int flags )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "DoVerb", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.DoVerb( objectName, operationName, dataIn, out dataOut, flags );
		}
	
		/// <summary>
		/// Passes the integer result to the control and returns the text the control gives back.
		/// </summary>
		public virtual void GetTextFromResult( int result , out System.String text )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetTextFromResult", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetTextFromResult( result, out text );
		}
	
		/// <summary>
		/// Calls the interface method through reflection instead of directly and returns only the
		/// ID; the eaten output is dropped.
		/// </summary>
		public virtual void GetDocumentFromName( System.String name , out int iD )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetDocumentFromName", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			// The argument array follows the interface's order: slot 0 is name, slot 1 is the ID
			// output, and slot 2 is eaten, seeded with 0.
			object[] _ParameterArray = new object[ 3 ];
			_ParameterArray[0] = name;
			_ParameterArray[2] = 0;
			object[] _MarshalResultArray = _ParameterArray;

			System.Type _Object = typeof( PDFXCviewAxLib.IPDFXCview2 );
			System.Reflection.MethodInfo _Method = _Object.GetMethod( "GetDocumentFromName" );
			// MethodInfo.Invoke writes out-parameter values back into the array it was given.
			// After this call, that same array, also referenced as _MarshalResultArray, holds the
			// results.
			_Method.Invoke( ocx, _ParameterArray );
			// Unboxes slot 1. For example, if the control sets the ID to 7, slot 1 holds a boxed 7
			// and iD becomes 7.
			iD = (int)_MarshalResultArray[1];

		}
	
		/// <summary>
		/// eaten is declared ref here but is passed to the control as out, so its incoming value is
		/// not sent and it returns holding the control's output.
		/// </summary>
		public virtual void GetDocumentFromName( System.String name , out int iD, ref int eaten )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetDocumentFromName", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetDocumentFromName( name, out iD, out eaten );
		}
	
		/// <summary>
		/// Follows the same reflection path as GetDocumentFromName: it returns type, ID and proper
		/// name, and drops eaten.
		/// </summary>
		public virtual void GetViewObjectFromName( System.String name , out int type, out int iD, out System.String properName
        )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetViewObjectFromName", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			// Slot 0 is name, 1 is type, 2 is ID, 3 is proper name and 4 is eaten, seeded with 0.
			// After Invoke, slots 1 to 3 are read back.
			object[] _ParameterArray = new object[ 5 ];
			_ParameterArray[0] = name;
			_ParameterArray[4] = 0;
			object[] _MarshalResultArray = _ParameterArray;

			System.Type _Object = typeof( PDFXCviewAxLib.IPDFXCview2 );
			System.Reflection.MethodInfo _Method = _Object.GetMethod( "GetViewObjectFromName" );
			_Method.Invoke( ocx, _ParameterArray );
			type = (int)_MarshalResultArray[1];
			iD = (int)_MarshalResultArray[2];
			properName = (string)_MarshalResultArray[3];

		}
	
		public virtual void GetViewObjectFromName( System.String name , out int type, out int iD, out System.String properName, out int
			eaten)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetViewObjectFromName", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetViewObjectFromName( name, out type, out iD, out properName, out
				eaten );
		}
	
		/// <summary>
		/// Opens a document by file name alone through reflection; the new document's ID is not
		/// returned to the caller.
		/// </summary>
		public virtual void OpenDocument( System.String sourceFileName
        )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "OpenDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			// The slots map to sourceFileName, openPassword, the ID output and flags. The password
			// slot holds the string "0", and the ID slot and flags hold 0.
			object[] _ParameterArray = new object[ 4 ];
			_ParameterArray[0] = sourceFileName;
			_ParameterArray[1] = "0"; // System.String
			_ParameterArray[2] = 0; // int
			_ParameterArray[3] = 0; // int
			object[] _MarshalResultArray = _ParameterArray;

			System.Type _Object = typeof( PDFXCviewAxLib.IPDFXCview2 );
			System.Reflection.MethodInfo _Method = _Object.GetMethod( "OpenDocument" );
			// The ID that Invoke writes into slot 2 is never read back.
			_Method.Invoke( ocx, _ParameterArray );

		}
	
		/// <summary>
		/// Forwards directly; use this overload to get the opened document's ID and to pass a
		/// password or flags.
		/// </summary>
		public virtual void OpenDocument( System.String sourceFileName, System.String openPassword, out int iD, int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "OpenDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.OpenDocument( sourceFileName, openPassword, out iD, flags );
		}
	
		/// <summary>
		/// Forwards with flags 0. The overloads without flags below for Print, Export, Flush,
		/// Activate and CloseAll follow the same pattern.
		/// </summary>
		public virtual void CloseDocument( int iD
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "CloseDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.CloseDocument( iD, 0 );
		}
	
		public virtual void CloseDocument( int iD, int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "CloseDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.CloseDocument( iD, flags );
		}
	
		public virtual void PrintDocument( int iD
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "PrintDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.PrintDocument( iD, 0 );
		}
	
		public virtual void PrintDocument( int iD, int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "PrintDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.PrintDocument( iD, flags );
		}
	
		public virtual void ExportDocument( int iD
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "ExportDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.ExportDocument( iD, 0 );
		}
	
		public virtual void ExportDocument( int iD, int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "ExportDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.ExportDocument( iD, flags );
		}
	
		public virtual void FlushDocument( int iD
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "FlushDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.FlushDocument( iD, 0 );
		}
	
		public virtual void FlushDocument( int iD, int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "FlushDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.FlushDocument( iD, flags );
		}
	
		/// <summary>
		/// Saves through reflection, with fixed values for the remaining parameters.
		/// </summary>
		public virtual void SaveDocument( int iD
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "SaveDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			// The slots map to iD, destFileName, saveMode and flags. iD is the caller's value,
			// destFileName is the string "0", and saveMode and flags are 0.
			object[] _ParameterArray = new object[ 4 ];
			_ParameterArray[0] = iD;
			_ParameterArray[1] = "0"; // System.String
			_ParameterArray[2] = 0; // int
			_ParameterArray[3] = 0; // int
			object[] _MarshalResultArray = _ParameterArray;

			System.Type _Object = typeof( PDFXCviewAxLib.IPDFXCview2 );
			System.Reflection.MethodInfo _Method = _Object.GetMethod( "SaveDocument" );
			_Method.Invoke( ocx, _ParameterArray );

		}
	
		/// <summary>
		/// Forwards all four arguments directly.
		/// </summary>
		public virtual void SaveDocument( int iD, System.String destFileName, int saveMode, int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "SaveDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.SaveDocument( iD, destFileName, saveMode, flags );
		}
	
		public virtual void ActivateDocument( int iD
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "ActivateDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.ActivateDocument( iD, 0 );
		}
	
		public virtual void ActivateDocument( int iD, int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "ActivateDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.ActivateDocument( iD, flags );
		}
	
		/// <summary>
		/// Returns the ID that the control reports as active.
		/// </summary>
		public virtual void GetActiveDocument( out int iD
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetActiveDocument", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetActiveDocument( out iD );
		}
	
		public virtual void GetDocumentsCount( out int count
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetDocumentsCount", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetDocumentsCount( out count );
		}
	
		/// <summary>
		/// Passes an index and receives an ID; GetDocumentIndex below takes an ID and returns an
		/// index.
		/// </summary>
		public virtual void GetDocumentID( int index , out int iD
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetDocumentID", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetDocumentID( index, out iD );
		}
	
		public virtual void GetDocumentIndex( int iD , out int index
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetDocumentIndex", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetDocumentIndex( iD, out index );
		}
	
		public virtual void CloseAllDocuments(
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "CloseAllDocuments", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.CloseAllDocuments( 0 );
		}
	
		public virtual void CloseAllDocuments( int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "CloseAllDocuments", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.CloseAllDocuments( flags );
		}
	
		/// <summary>
		/// Takes no flags, so unlike most members it has no second overload.
		/// </summary>
		public virtual void ApplyAllCachedChanges(
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "ApplyAllCachedChanges", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.ApplyAllCachedChanges();
		}
	
		public virtual void DiscardAllCachedChanges(
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "DiscardAllCachedChanges", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.DiscardAllCachedChanges();
		}
	
		/// <summary>
		/// Runs a script through reflection. The script's result output is dropped, and the
		/// document ID and flags are 0.
		/// </summary>
		public virtual void RunJavaScript( System.String script
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "RunJavaScript", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			// Slot 1 is the out result, seeded with "0" and overwritten by Invoke; slots 2 and 3
			// are the document ID and flags.
			object[] _ParameterArray = new object[ 4 ];
			_ParameterArray[0] = script;
			_ParameterArray[1] = "0"; // System.String
			_ParameterArray[2] = 0; // int
			_ParameterArray[3] = 0; // int
			object[] _MarshalResultArray = _ParameterArray;

			System.Type _Object = typeof( PDFXCviewAxLib.IPDFXCview2 );
			System.Reflection.MethodInfo _Method = _Object.GetMethod( "RunJavaScript" );
			_Method.Invoke( ocx, _ParameterArray );

		}
	
		/// <summary>
		/// Forwards directly, returning the result string and letting the caller choose the
		/// document ID and flags.
		/// </summary>
		public virtual void RunJavaScript( System.String script, out System.String result, int iD, int
			flags)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "RunJavaScript", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.RunJavaScript( script, out result, iD, flags );
		}
	
		/// <summary>
		/// Works like DoVerb but targets the document given by iD; flags default to 0.
		/// </summary>
		public virtual void DoDocumentVerb( int iD, System.String objectName, System.String operationName, System.Object dataIn, out System.Object
			dataOut)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "DoDocumentVerb", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.DoDocumentVerb( iD, objectName, operationName, dataIn, out dataOut
				, 0 );
		}
	
		public virtual void DoDocumentVerb( int iD, System.String objectName, System.String operationName, System.Object dataIn, out System.Object
			dataOut, int flags)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "DoDocumentVerb", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.DoDocumentVerb( iD, objectName, operationName, dataIn, out dataOut
				, flags );
		}
	
		/// <summary>
		/// Reads a named property of the control into dataOut, using flags 0.
		/// </summary>
		public virtual void GetProperty( System.String name , out System.Object dataOut
        )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetProperty", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetProperty( name, out dataOut, 0 );
		}
	
		public virtual void GetProperty( System.String name , out System.Object dataOut
        , int flags)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetProperty", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetProperty( name, out dataOut, flags );
		}
	
		/// <summary>
		/// Writes dataIn to the named property using flags 0; the next overload takes flags.
		/// </summary>
		public virtual void SetProperty( System.String name, System.Object dataIn)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "SetProperty", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.SetProperty( name, dataIn, 0 );
		}
	
		public virtual void SetProperty( System.String name, System.Object dataIn, int flags)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "SetProperty", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.SetProperty( name, dataIn, flags );
		}
	
		/// <summary>
		/// Document-level counterpart of GetProperty, addressed by iD.
		/// </summary>
		public virtual void GetDocumentProperty( int iD, System.String name , out System.Object dataOut
        )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetDocumentProperty", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetDocumentProperty( iD, name, out dataOut, 0 );
		}
	
		public virtual void GetDocumentProperty( int iD, System.String name , out System.Object dataOut
        , int flags)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetDocumentProperty", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetDocumentProperty( iD, name, out dataOut, flags );
		}
	
		public virtual void SetDocumentProperty( int iD, System.String name, System.Object dataIn)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "SetDocumentProperty", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.SetDocumentProperty( iD, name, dataIn, 0 );
		}
	
		public virtual void SetDocumentProperty( int iD, System.String name, System.Object dataIn, int flags
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "SetDocumentProperty", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.SetDocumentProperty( iD, name, dataIn, flags );
		}
	
		/// <summary>
		/// Forwards key and code to the control unchanged.
		/// </summary>
		public virtual void SetDevInfo( System.String key, System.String code
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "SetDevInfo", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.SetDevInfo( key, code );
		}
	
		/// <summary>
		/// Both strings come from the control as out parameters.
		/// </summary>
		public virtual void GetVersionInfo( out System.String clientVersion, out System.String serverVersion
        )
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "GetVersionInfo", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.GetVersionInfo( out clientVersion, out serverVersion );
		}
	
		public virtual void LoadSettings( System.Object dataIn
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "LoadSettings", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.LoadSettings( dataIn );
		}
	
		/// <summary>
		/// dataInOut is passed by reference, so the control can read the caller's value and replace
		/// it with its own.
		/// </summary>
		public virtual void SaveSettings( ref System.Object dataInOut
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "SaveSettings", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.SaveSettings( ref dataInOut );
		}

		/// <summary>
		/// Returns the value of the control's indexed property for name and flags.
		/// </summary>
		public virtual System.Object get_Property( System.String name, int flags)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "get_Property", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			System.Object ret = ocx.get_Property( name, flags );
			return ret;
		}
	
		/// <summary>
		/// dataOut is the value written to the indexed property for name and flags.
		/// </summary>
		public virtual void set_Property( System.String name, int flags, System.Object dataOut)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "set_Property", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.set_Property( name, flags, dataOut );
		}

		/// <summary>
		/// Runs when AxHost sets up event handling. It builds the multicaster and connects it to
		/// the control's _IPDFXCviewEvents source. Any failure is swallowed, and events are then
		/// not delivered.
		/// </summary>
		protected override void CreateSink() 
		{
			try
			{
				// The multicaster must exist before the cookie, because the connection passes it
				// to the control as the sink.
				eventMulticaster = new AxCoPDFXCviewEventMulticaster( this );
				cookie = new ConnectionPointCookie( ocx, eventMulticaster, typeof( PDFXCviewAxLib._IPDFXCviewEvents) );
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Disconnects the sink and swallows any exception, including the one raised when
		/// CreateSink failed and cookie is null.
		/// </summary>
		protected override void DetachSink() 
		{
			try
			{
				cookie.Disconnect();
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Casts the created control to IPDFXCview2. If GetOcx or the cast throws, the exception is
		/// swallowed and ocx stays unchanged, so members later throw InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces() 
		{
			try
			{
                ocx = (PDFXCviewAxLib.IPDFXCview2)GetOcx();
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Called by the multicaster with this control as sender. With no subscribers the call does
		/// nothing, and dataOut stays null.
		/// </summary>
		internal void RaiseOnOnEvent (object sender, _IPDFXCviewEvents_OnEventEvent e)
		{
			if (OnEvent != null)
				OnEvent (sender, e);
		}

	}

	
	/// <summary>
	/// Carries one event from the control to the handlers; its fields are public so handlers can
	/// set dataOut as the reply.
	/// </summary>
	public class _IPDFXCviewEvents_OnEventEvent
	{
		public System.Int32 type;
		public System.String name;
		public System.Object dataIn;
		/// <summary>
		/// Not set by the constructor, so it is null unless a handler assigns it; the multicaster
		/// returns it to the control.
		/// </summary>
		public System.Object dataOut;
		public System.Int32 flags;

		public _IPDFXCviewEvents_OnEventEvent(System.Int32 type, System.String name, System.Object dataIn, System.Int32 flags)
		{
			this.type = type;
			this.name = name;
			this.dataIn = dataIn;
			this.flags = flags;
		}
	}

	/// <summary>
	/// No class interface is generated for COM, so the control sees only the _IPDFXCviewEvents
	/// implementation.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)] 
	public class AxCoPDFXCviewEventMulticaster : PDFXCviewAxLib._IPDFXCviewEvents
	{
		/// <summary>
		/// The wrapper whose OnEvent subscribers receive the events.
		/// </summary>
		private AxCoPDFXCview parent;

		public AxCoPDFXCviewEventMulticaster( AxCoPDFXCview parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Called by the control for each event. It wraps the arguments, runs the wrapper's
		/// handlers synchronously, then returns whatever a handler stored in dataOut.
		/// </summary>
		public virtual void OnEvent(System.Int32 type, System.String name, System.Object dataIn, out System.Object dataOut, System.Int32 flags)
		{
			_IPDFXCviewEvents_OnEventEvent e = new _IPDFXCviewEvents_OnEventEvent(type, name, dataIn, flags);
			parent.RaiseOnOnEvent(parent, e);
			// Read after all handlers have run, so if several handlers set dataOut, the last
			// assignment wins.
			dataOut = e.dataOut;
		}
	}
}
