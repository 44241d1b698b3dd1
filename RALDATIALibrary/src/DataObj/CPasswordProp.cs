/*
 * Stores a string value in encrypted form: the setter encrypts for the current user scope before
 * handing the value to the base property, and the getter decrypts, returning an empty string when
 * decryption fails.
 */
using RALDATIA.Library.Helper;
using System;
using System.Security.Cryptography;

namespace RALDATIA.Library.DataObj
{
	public class CPasswordProp : CStringProp
	{
		public CPasswordProp (String aName, CDataObj aParent, String aValue, String aDescription, String aCaption) : 
			base (aName, aParent, aValue, aDescription, aCaption)
		{
		}

		public override String Value
		{
			get 
			{
				try
				{
					return CCryptHelper.Decrypt (base.Value, DataProtectionScope.CurrentUser);
				}
				catch
				{
					return "";
				}
			}
			set
			{
				base.Value = CCryptHelper.Encrypt (value, DataProtectionScope.CurrentUser);
			}
		}
	}
}
