/*
 * Wraps a Windows Forms IDataObject so the shared ITTDataObject extension methods can read and
 * write instrument and product keys in it. Every interface member passes its arguments straight to
 * the wrapped object and returns its result, so the adapter keeps no state beyond that reference.
 */
using System;
using System.Windows.Forms;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO.WinFormsHelpers
{
	/// <summary>
	/// Members are implemented explicitly, so they are reachable only through an ITTDataObject
	/// reference, which is why callers assign the adapter to an interface-typed variable.
	/// </summary>
	internal class WinFormsDataObjectAdapter : TTDataObjectExtensions.ITTDataObject
	{
		private IDataObject _winFormsDataObject = null;

		/// <summary>
		/// Returns the interface type so the shared extension calls can be made directly on the
		/// result.
		/// </summary>
		public static TTDataObjectExtensions.ITTDataObject Create(IDataObject winFormsDataObject)
		{
			return new WinFormsDataObjectAdapter(winFormsDataObject);
		}

		public WinFormsDataObjectAdapter(IDataObject winFormsDataObject)
		{
			// No null check is made here, so a null object fails only on the first forwarded call.
			_winFormsDataObject = winFormsDataObject;
		}

		#region ITTDataObject Members

		object TTDataObjectExtensions.ITTDataObject.GetData(string format)
		{
			return _winFormsDataObject.GetData(format);
		}

		object TTDataObjectExtensions.ITTDataObject.GetData(Type format)
		{
			return _winFormsDataObject.GetData(format);
		}

		object TTDataObjectExtensions.ITTDataObject.GetData(string format, bool autoConvert)
		{
			return _winFormsDataObject.GetData(format, autoConvert);
		}

		bool TTDataObjectExtensions.ITTDataObject.GetDataPresent(string format)
		{
			return _winFormsDataObject.GetDataPresent(format);
		}

		bool TTDataObjectExtensions.ITTDataObject.GetDataPresent(Type format)
		{
			return _winFormsDataObject.GetDataPresent(format);
		}

		bool TTDataObjectExtensions.ITTDataObject.GetDataPresent(string format, bool autoConvert)
		{
			return _winFormsDataObject.GetDataPresent(format, autoConvert);
		}

		string[] TTDataObjectExtensions.ITTDataObject.GetFormats()
		{
			return _winFormsDataObject.GetFormats();
		}

		string[] TTDataObjectExtensions.ITTDataObject.GetFormats(bool autoConvert)
		{
			return _winFormsDataObject.GetFormats(autoConvert);
		}

		void TTDataObjectExtensions.ITTDataObject.SetData(object data)
		{
			// Writes land in the wrapped object, which is why ToDataObject returns that object
			// rather than the adapter.
			_winFormsDataObject.SetData(data);
		}

		void TTDataObjectExtensions.ITTDataObject.SetData(string format, object data)
		{
			_winFormsDataObject.SetData(format, data);
		}

		void TTDataObjectExtensions.ITTDataObject.SetData(Type format, object data)
		{
			_winFormsDataObject.SetData(format, data);
		}

		void TTDataObjectExtensions.ITTDataObject.SetData(string format, bool autoConvert, object data)
		{
			_winFormsDataObject.SetData(format, autoConvert, data);
		}

		#endregion
	}
}
