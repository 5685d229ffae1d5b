/*
 * Carries one currency's rate at a date as a tagged record; its primary key is CurrencyID alone,
 * so rates for one currency on different dates share a key.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using TORLAFEN.Protocol;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    #region CurrencyRate
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CurrencyRate : IDEntityEx
    {
        [Tag(1)]
        public int CurrencyID;

        [Tag(2)]
        public DateTime Date;

        [Tag(3)]
        public double Rate;

        public override int PrimaryKey
        {
            get { return CurrencyID; }
        }
	}
    #endregion
}
