/*
 * Wraps a COM preview control in a Windows Forms AxHost so it can be placed on a form. AxHost
 * creates the control from the class ID. AttachInterfaces then stores its interface in ocx. Every
 * property accessor and Print call forwards to that interface, and throws
 * InvalidActiveXStateException while ocx is null, which is before the control exists or after the
 * cast failed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AxPDFXCviewAxLib
{
	[ AxHost.Clsid( "{dfc89414-e8e7-49c0-b14e-eb61245d3a5d}" ) ]
	[ DesignTimeVisible( true ) ]
	public class AxCoPDFXCpreview : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Set only by AttachInterfaces and null until then; the guard at the start of every member
		/// tests it.
		/// </summary>
		private PDFXCviewAxLib.IPDFXCpreview ocx = null;
	
		/// <summary>
		/// The class ID string matches the Clsid attribute above, and AxHost creates the control
		/// from it.
		/// </summary>
		public AxCoPDFXCpreview() : base( "dfc89414-e8e7-49c0-b14e-eb61245d3a5d" )
		{
		}

		/// <summary>
		/// Hidden from designer serialization, so generated form code neither reads nor writes this
		/// property, since either accessor throws before the control exists.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ DispId( 1 ) ]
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
		[ DispId( 2 ) ]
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
		
		[ DispId( 3 ) ]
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
		
		[ DispId( 4 ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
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
		
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ DispId( 5 ) ]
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
		/// Forwards with fSilent false, so this behaves exactly like Print(false).
		/// </summary>
		public virtual void Print(
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "Print", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.Print( false );
		}
	
		public virtual void Print( bool fSilent
		)
		{
			if ( ocx == null ) 
			{
				throw new AxHost.InvalidActiveXStateException( "Print", AxHost.ActiveXInvokeKind.MethodInvoke );
			}
			ocx.Print( fSilent );
		}
	

		/// <summary>
		/// Any exception from GetOcx or from the cast is swallowed and ocx keeps its value, which
		/// is null on the first attach. The failure then surfaces later as
		/// InvalidActiveXStateException from the members.
		/// </summary>
		protected override void AttachInterfaces() 
		{
			try
			{
				ocx = (PDFXCviewAxLib.IPDFXCpreview)GetOcx();
			}
			catch ( Exception )
			{
			}
		}

	}

}
