namespace LanvoVan.JALVOZO
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public partial struct MarketKey : IEquatable<MarketKey>
    {
        public static readonly MarketKey Invalid;
        public static readonly MarketKey Xetra;
        public static readonly MarketKey Eurex;
        public static readonly MarketKey NYSE_Liffe;
        public static readonly MarketKey Om;
        public static readonly MarketKey Cbot;
        public static readonly MarketKey Cme;
        public static readonly MarketKey Cffe;
        public static readonly MarketKey Sehk;
        public static readonly MarketKey Matif;
        public static readonly MarketKey Monep;
        public static readonly MarketKey Sycom;
        public static readonly MarketKey Nqlx;
        public static readonly MarketKey TTSIM;
        public static readonly MarketKey Garban;
        public static readonly MarketKey LiffeEo;
        public static readonly MarketKey Ttx;
        public static readonly MarketKey Ise;
        public static readonly MarketKey Instinet;
        public static readonly MarketKey Nasdaq;
        public static readonly MarketKey BTecFuture;
        public static readonly MarketKey BTec;
        public static readonly MarketKey Island;
        public static readonly MarketKey Sfe;
        public static readonly MarketKey EurexUs;
        public static readonly MarketKey Cboe;
        public static readonly MarketKey Asx;
        public static readonly MarketKey Arch;
        public static readonly MarketKey Ib;
        public static readonly MarketKey Euronext;
        public static readonly MarketKey Internal;
        public static readonly MarketKey Ice;
        public static readonly MarketKey Fix;
        public static readonly MarketKey FixA;
        public static readonly MarketKey FixB;
        public static readonly MarketKey FixC;
        public static readonly MarketKey FixD;
        public static readonly MarketKey FixE;
        public static readonly MarketKey FixF;
        public static readonly MarketKey FixG;
        public static readonly MarketKey FixH;
        public static readonly MarketKey FixI;
        public static readonly MarketKey CoreEx;
        public static readonly MarketKey FixJ;
        public static readonly MarketKey FixK;
        public static readonly MarketKey FixL;
        public static readonly MarketKey FixM;
        public static readonly MarketKey FixN;
        public static readonly MarketKey FixO;
        public static readonly MarketKey FixP;
        public static readonly MarketKey FixQ;
        public static readonly MarketKey FixR;
        public static readonly MarketKey FixS;
        public static readonly MarketKey FixT;
        public static readonly MarketKey FixU;
        public static readonly MarketKey FixV;
        public static readonly MarketKey FixW;
        public static readonly MarketKey FixX;
        public static readonly MarketKey FixY;
        public static readonly MarketKey FixZ;
        public static readonly MarketKey Nymex;
        public static readonly MarketKey Hotspot;
        public static readonly MarketKey Montreal;
        public static readonly MarketKey Sgx;
        public static readonly MarketKey Idem;
        public static readonly MarketKey Meff;
        public static readonly MarketKey Tfx;
        public static readonly MarketKey Tocom;
        public static readonly MarketKey Tse;
        public static readonly MarketKey Hkfe;
        public static readonly MarketKey Ose;
        public static readonly MarketKey Mexder;
        public static readonly MarketKey Krx;
        public static readonly MarketKey Ccx;
        public static readonly MarketKey Ecx;
        public static readonly MarketKey Ccfe;
        public static readonly MarketKey Nse;
        public static readonly MarketKey Lme;
        public static readonly MarketKey Fxms;
        public static readonly MarketKey Usfe;
        public static readonly MarketKey Dme;
        public static readonly MarketKey Ebs;
        public static readonly MarketKey Autospreader;
        public static readonly MarketKey Sse;
        public static readonly MarketKey Mcx;
        public static readonly MarketKey Simex;
        public static readonly MarketKey AlgoSE;
        public static readonly MarketKey Tmx;
        public static readonly MarketKey Bvmf;
        public static readonly MarketKey Mx;
        public static readonly MarketKey NYSE_Liffe_US;
        public static readonly MarketKey Cfe;
        public static readonly MarketKey ErisGovEx;
        public static readonly MarketKey NASDAQ_OMX_EU;
        public static readonly MarketKey SyntheticLB;
        public static readonly MarketKey HKEx;
        public static readonly MarketKey eSpeed;
        public static readonly MarketKey Lse;
        public static readonly MarketKey GETDirect;
        public static readonly MarketKey GMEX;
        public static readonly MarketKey NFX;
        public static readonly MarketKey KCG;
        public static readonly MarketKey TT_SGX_OTC_MARKET;
        private int m_Id;
        private static Dictionary<int, string> s_nameCache;

        public MarketKey(int id)
        {
            this.m_Id = id;
        }

        public int Id =>
            this.m_Id;

        public override string ToString() =>
            this.Name;

        public override int GetHashCode() =>
            this.m_Id;

        public bool Equals(MarketKey other) =>
            (this.m_Id == other.m_Id);

        public static bool operator ==(MarketKey lhs, MarketKey rhs) =>
            (lhs.m_Id == rhs.m_Id);

        public static bool operator !=(MarketKey lhs, MarketKey rhs) =>
            (lhs.m_Id != rhs.m_Id);

        public static MarketKey Parse(string text, bool ignoreCase)
        {
            MarketKey key;
            if (TryParse(text, ignoreCase, out key))
            {
                return key;
            }
            throw new FormatException("Parsing failed");
        }

        public static MarketKey Parse(string text)
        {
            MarketKey key;
            if (TryParse(text, false, out key))
            {
                return key;
            }
            throw new FormatException("Parsing failed");
        }

        public static bool TryParse(string text, out MarketKey @out) =>
            TryParse(text, false, out @out);

        public static ICollection<MarketKey> AllAvailableValues =>
            new RuntimeAgileEnumCollectionAdapter_MarketKey();
    }
}
