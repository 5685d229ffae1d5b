// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NativeLayouts
{
	[NativeCppClass] internal unsafe partial struct AarType { }
	[NativeCppClass] internal unsafe partial struct AaxAllocator { }
	[NativeCppClass] internal unsafe partial struct AbaAllocator { }
	[NativeCppClass] internal unsafe partial struct AbbAllocator { }
	[NativeCppClass] internal unsafe partial struct AbcAllocator { }
	[NativeCppClass] internal unsafe partial struct AfsHandle { }
	[NativeCppClass] internal unsafe partial struct AgtAllocator { }
	[NativeCppClass] internal unsafe partial struct AllPointer { }
	[NativeCppClass] internal unsafe partial struct Allocator { }
	[NativeCppClass] internal unsafe partial struct AllocatorTag { }
	[NativeCppClass] internal unsafe partial struct AmlType { }
	[NativeCppClass] internal unsafe partial struct ApdAllocator { }
	[NativeCppClass] internal unsafe partial struct ApfAllocator { }
	[NativeCppClass] internal unsafe partial struct AphAllocator { }
	[NativeCppClass] internal unsafe partial struct AttachmentBuffer { }
	[NativeCppClass] internal unsafe partial struct AttachmentEntry { }
	[NativeCppClass] internal unsafe partial struct AttachmentEntryBase { }
	[NativeCppClass] internal unsafe partial struct AttachmentIterator { }
	[NativeCppClass] internal unsafe partial struct AttachmentMap { }
	[NativeCppClass] internal unsafe partial struct AttachmentMapOwner { }
	[NativeCppClass] internal unsafe partial struct AttachmentNodeAllocator { }
	[NativeCppClass] internal unsafe partial struct AttachmentNodeHead { }
	[NativeCppClass] internal unsafe partial struct AttachmentTreeValue { }
	[NativeCppClass] internal unsafe partial struct AxhAllocator { }
	[NativeCppClass] internal unsafe partial struct AxjType { }
	[NativeCppClass] internal unsafe partial struct AxkAllocator { }
	[NativeCppClass] internal unsafe partial struct BaseStorage { }
	[NativeCppClass] internal unsafe partial struct BatIterator { }
	[NativeCppClass] internal unsafe partial struct BbrAllocator { }
	[NativeCppClass] internal unsafe partial struct BbsContainer { }
	[NativeCppClass] internal unsafe partial struct BbtAllocator { }
	[NativeCppClass]
	internal unsafe partial struct BbwContainer
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct BbxList { }
	[NativeCppClass] internal unsafe partial struct BbzContainer { }
	[NativeCppClass] internal unsafe partial struct BcbValue { }
	[NativeCppClass] internal unsafe partial struct BccIterator { }
	[NativeCppClass] internal unsafe partial struct BcvValue { }
	[NativeCppClass] internal unsafe partial struct BdsType { }
	[NativeCppClass] internal unsafe partial struct BplPointer { }
	[NativeCppClass] internal unsafe partial struct BqdAllocator { }
	[NativeCppClass] internal unsafe partial struct BquAllocator { }
	[NativeCppClass] internal unsafe partial struct BufferBase { }
	[NativeCppClass] internal unsafe partial struct ContractIterator { }
	[NativeCppClass] internal unsafe partial struct ContractVector { }
	[NativeCppClass] internal unsafe partial struct CvfCursor { }
	[NativeCppClass] internal unsafe partial struct DequeIteratorBase { }
	[NativeCppClass] internal unsafe partial struct DozHandle { }
	[NativeCppClass] internal unsafe partial struct DubIterator { }
	[NativeCppClass] internal unsafe partial struct DucIterator { }
	[NativeCppClass] internal unsafe partial struct DxqIterator { }
	[NativeCppClass] internal unsafe partial struct DxrIterator { }
	[NativeCppClass] internal unsafe partial struct DxsIterator { }
	[NativeCppClass] internal unsafe partial struct DxuGuard { }
	[NativeCppClass] internal unsafe partial struct DxvPointer { }
	[NativeCppClass] internal unsafe partial struct DxwNode { }
	[NativeCppClass] internal unsafe partial struct DxyContainer { }
	[NativeCppClass] internal unsafe partial struct DxzMap { }
	[NativeCppClass] internal unsafe partial struct DydIterator { }
	[NativeCppClass] internal unsafe partial struct DyeVector { }
	[NativeCppClass] internal unsafe partial struct DygNode { }
	[NativeCppClass] internal unsafe partial struct DyhAllocator { }
	[NativeCppClass]
	internal unsafe partial struct DylList
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct DypAllocator { }
	[NativeCppClass]
	internal unsafe partial struct DyqList
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct DyrIterator { }
	[NativeCppClass] internal unsafe partial struct DysAllocator { }
	[NativeCppClass] internal unsafe partial struct DyuAllocator { }
	[NativeCppClass] internal unsafe partial struct DywHolder { }
	[NativeCppClass] internal unsafe partial struct DyyPair { }
	[NativeCppClass] internal unsafe partial struct DzbComparer { }
	[NativeCppClass] internal unsafe partial struct DzhHandle { }
	[NativeCppClass] internal unsafe partial struct EmptyAllocator { }
	[NativeCppClass] internal unsafe partial struct ExchangeIterator { }
	[NativeCppClass] internal unsafe partial struct ExchangeVector { }
	[NativeCppClass] internal unsafe partial struct FillDeque { }
	[NativeCppClass] internal unsafe partial struct FillListBase { }
	[NativeCppClass] internal unsafe partial struct FillMap { }
	[NativeCppClass] internal unsafe partial struct FillMapAllocator { }
	[NativeCppClass] internal unsafe partial struct FillMapAllocatorBase { }
	[NativeCppClass] internal unsafe partial struct FillMapBase { }
	[NativeCppClass] internal unsafe partial struct FillMapEntry { }
	[NativeCppClass] internal unsafe partial struct FillMapEntryAllocator { }
	[NativeCppClass] internal unsafe partial struct FillMapEntrySource { }
	[NativeCppClass] internal unsafe partial struct FillMapIterator { }
	[NativeCppClass] internal unsafe partial struct FillMapNodeAllocator { }
	[NativeCppClass] internal unsafe partial struct FillMapReverseIterator { }
	[NativeCppClass]
	internal unsafe partial struct FillMapTree
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct FlagsType { }
	[NativeCppClass] internal unsafe partial struct IntIterator { }
	[NativeCppClass] internal unsafe partial struct KeyedValue { }
	[NativeCppClass] internal unsafe partial struct KeyedValueBase { }
	[NativeCppClass] internal unsafe partial struct KeyedValueIterator { }
	[NativeCppClass]
	internal unsafe partial struct KeyedValueList
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct KeyedValueNodeAllocator { }
	[NativeCppClass] internal unsafe partial struct KeyedValueNodeRef { }
	[NativeCppClass] internal unsafe partial struct KeyedValueTree { }
	[NativeCppClass] internal unsafe partial struct LegAllocator { }
	[NativeCppClass] internal unsafe partial struct ListAllocator { }
	[NativeCppClass] internal unsafe partial struct NativeCopyForwarder { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock32_02 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock32_03 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock32_11 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock32_17 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_42 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_44 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_45 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_50 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_51 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_54 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_61 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_74 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_75 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_81 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_83 { }
	[NativeCppClass] internal unsafe partial struct NativeLayoutBlock8_87 { }
	[NativeCppClass] internal unsafe partial struct NativeNoOpValue { }
	[NativeCppClass] internal unsafe partial struct NativeRecord32_22 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord32_25 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord32_30 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord32_31 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord32_34 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord8_05 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord8_06 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord8_14 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord8_18 { }
	[NativeCppClass] internal unsafe partial struct NativeRecord8_20 { }
	[NativeCppClass] internal unsafe partial struct NativeValue { }
	[NativeCppClass] internal unsafe partial struct NativeWrapperA { }
	[NativeCppClass] internal unsafe partial struct NativeWrapperB { }
	[NativeCppClass] internal unsafe partial struct NativeWrapperC { }
	[NativeCppClass] internal unsafe partial struct NodeAllocator { }
	[NativeCppClass] internal unsafe partial struct NodeList { }
	[NativeCppClass] internal unsafe partial struct OhIterator { }
	[NativeCppClass] internal unsafe partial struct OrderAllocator { }
	[NativeCppClass] internal unsafe partial struct OuIterator { }
	[NativeCppClass] internal unsafe partial struct OwIterator { }
	[NativeCppClass] internal unsafe partial struct OyIterator { }
	[NativeCppClass] internal unsafe partial struct PmIterator { }
	[NativeCppClass] internal unsafe partial struct ProductIdAllocator { }
	[NativeCppClass] internal unsafe partial struct ProductIdIterator { }
	[NativeCppClass] internal unsafe partial struct ProductIdSet { }
	[NativeCppClass] internal unsafe partial struct ProductIdVector { }
	[NativeCppClass] internal unsafe partial struct ProxyAllocator { }
	[NativeCppClass] internal unsafe partial struct QmArgument { }
	[NativeCppClass] internal unsafe partial struct QmValue { }
	[NativeCppClass] internal unsafe partial struct RangeAllocator { }
	[NativeCppClass] internal unsafe partial struct SgAllocator { }
	[NativeCppClass] internal unsafe partial struct ShortLess { }
	[NativeCppClass] internal unsafe partial struct ShortLessHolder { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_02 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_06 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_07 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_10 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_12 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_13 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_14 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_15 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_16 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_17 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_28 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_29 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_30 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_31 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock32_35 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_01 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_02 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_09 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_10 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_15 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_16 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_17 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_21 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_23 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_24 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_25 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_28 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_44 { }
	[NativeCppClass] internal unsafe partial struct SizedBlock8_45 { }
	[NativeCppClass] internal unsafe partial struct SlopLevelIterator { }
	[NativeCppClass] internal unsafe partial struct SpreadAllocator { }
	[NativeCppClass] internal unsafe partial struct SpreadInserter { }
	[NativeCppClass] internal unsafe partial struct SpreadVector { }
	[NativeCppClass] internal unsafe partial struct StdString { }
	[NativeCppClass] internal unsafe partial struct StringNode { }
	[NativeCppClass]
	internal unsafe partial struct StringValue
	{
		[NativeCppClass] internal unsafe partial struct _Bxty { }
	}
	[NativeCppClass] internal unsafe partial struct TreeAllocatorRef { }
	[NativeCppClass] internal unsafe partial struct YeAllocator { }
	[NativeCppClass] internal unsafe partial struct YeRange { }
	[NativeCppClass] internal unsafe partial struct YeValue { }
	[NativeCppClass] internal unsafe partial struct ZpPointer { }
	[NativeCppClass] internal unsafe partial struct ZqAllocator { }
	[NativeCppClass] internal unsafe partial struct ZrIterator { }
	[NativeCppClass] internal unsafe partial struct _Bool_struct { }
	[NativeCppClass] internal unsafe partial struct _Container_base0 { }
	[NativeCppClass] internal unsafe partial struct _Container_base12 { }
	[NativeCppClass] internal unsafe partial struct _Container_proxy { }
	[NativeCppClass] internal unsafe partial struct _Exception_ptr { }
	[NativeCppClass] internal unsafe partial struct _Iterator_base12 { }
	[NativeCppClass] internal unsafe partial struct _Nonscalar_ptr_iterator_tag { }
	[NativeCppClass] internal unsafe partial struct _Scalar_ptr_iterator_tag { }
	[NativeCppClass] internal unsafe partial struct aaa { }
	[NativeCppClass] internal unsafe partial struct aas { }
	[NativeCppClass] internal unsafe partial struct aav { }
	[NativeCppClass] internal unsafe partial struct aci { }
	[NativeCppClass] internal unsafe partial struct act { }
	[NativeCppClass] internal unsafe partial struct acv { }
	[NativeCppClass] internal unsafe partial struct acw { }
	[NativeCppClass] internal unsafe partial struct ada { }
	[NativeCppClass] internal unsafe partial struct adb { }
	[NativeCppClass] internal unsafe partial struct aeh { }
	[NativeCppClass] internal unsafe partial struct afb { }
	[NativeCppClass] internal unsafe partial struct afc { }
	[NativeCppClass] internal unsafe partial struct afd { }
	[NativeCppClass] internal unsafe partial struct afh { }
	[NativeCppClass] internal unsafe partial struct afw { }
	[NativeCppClass] internal unsafe partial struct ahn { }
	[NativeCppClass] internal unsafe partial struct ahr { }
	[NativeCppClass]
	internal unsafe partial struct ahv
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct ahx { }
	[NativeCppClass] internal unsafe partial struct air { }
	[NativeCppClass] internal unsafe partial struct ajc { }
	[NativeCppClass] internal unsafe partial struct ajl { }
	[NativeCppClass] internal unsafe partial struct ajs { }
	[NativeCppClass] internal unsafe partial struct ajx { }
	[NativeCppClass] internal unsafe partial struct aki { }
	[NativeCppClass] internal unsafe partial struct alb { }
	[NativeCppClass] internal unsafe partial struct alp { }
	[NativeCppClass] internal unsafe partial struct aly { }
	[NativeCppClass]
	internal unsafe partial struct alz
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct amf { }
	[NativeCppClass] internal unsafe partial struct aqc { }
	[NativeCppClass] internal unsafe partial struct bcz { }
	[NativeCppClass] internal unsafe partial struct bdb { }
	[NativeCppClass] internal unsafe partial struct bfi { }
	[NativeCppClass] internal unsafe partial struct bfk { }
	[NativeCppClass] internal unsafe partial struct bhj { }
	[NativeCppClass] internal unsafe partial struct bik { }
	[NativeCppClass] internal unsafe partial struct bjf { }
	[NativeCppClass] internal unsafe partial struct bjh { }
	[NativeCppClass] internal unsafe partial struct bjp { }
	[NativeCppClass] internal unsafe partial struct bjq { }
	[NativeCppClass] internal unsafe partial struct bjs { }
	[NativeCppClass] internal unsafe partial struct bov { }
	[NativeCppClass] internal unsafe partial struct bpm { }
	[NativeCppClass] internal unsafe partial struct bpr { }
	[NativeCppClass] internal unsafe partial struct bps { }
	[NativeCppClass] internal unsafe partial struct bpv { }
	[NativeCppClass] internal unsafe partial struct bqp { }
	[NativeCppClass]
	internal unsafe partial struct bqs
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct bqt { }
	[NativeCppClass] internal unsafe partial struct bqx { }
	[NativeCppClass] internal unsafe partial struct bre { }
	[NativeCppClass] internal unsafe partial struct brf { }
	[NativeCppClass] internal unsafe partial struct brg { }
	[NativeCppClass] internal unsafe partial struct brh { }
	[NativeCppClass]
	internal unsafe partial struct bri
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct brn { }
	[NativeCppClass] internal unsafe partial struct bro { }
	[NativeCppClass] internal unsafe partial struct bwr { }
	[NativeCppClass] internal unsafe partial struct bxx { }
	[NativeCppClass] internal unsafe partial struct cbs { }
	[NativeCppClass] internal unsafe partial struct cfw { }
	[NativeCppClass] internal unsafe partial struct cgc { }
	[NativeCppClass] internal unsafe partial struct cgk { }
	[NativeCppClass] internal unsafe partial struct cgr { }
	[NativeCppClass] internal unsafe partial struct cgz { }
	[NativeCppClass] internal unsafe partial struct che { }
	[NativeCppClass] internal unsafe partial struct chl { }
	[NativeCppClass] internal unsafe partial struct chp { }
	[NativeCppClass] internal unsafe partial struct chr { }
	[NativeCppClass] internal unsafe partial struct cht { }
	[NativeCppClass] internal unsafe partial struct chw { }
	[NativeCppClass] internal unsafe partial struct chy { }
	[NativeCppClass] internal unsafe partial struct cia { }
	[NativeCppClass] internal unsafe partial struct cic { }
	[NativeCppClass] internal unsafe partial struct cih { }
	[NativeCppClass] internal unsafe partial struct cim { }
	[NativeCppClass] internal unsafe partial struct clz { }
	[NativeCppClass] internal unsafe partial struct cmb { }
	[NativeCppClass] internal unsafe partial struct cmd { }
	[NativeCppClass] internal unsafe partial struct cme { }
	[NativeCppClass] internal unsafe partial struct cqm { }
	namespace cqn
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct ctw { }
	namespace ctx
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct cty { }
	[NativeCppClass] internal unsafe partial struct cub { }
	[NativeCppClass] internal unsafe partial struct cuf { }
	[NativeCppClass] internal unsafe partial struct cug { }
	[NativeCppClass] internal unsafe partial struct cvp { }
	[NativeCppClass] internal unsafe partial struct cvq { }
	[NativeCppClass] internal unsafe partial struct cvr { }
	[NativeCppClass] internal unsafe partial struct cvu { }
	[NativeCppClass] internal unsafe partial struct cvv { }
	[NativeCppClass] internal unsafe partial struct cvw { }
	[NativeCppClass] internal unsafe partial struct cwm { }
	[NativeCppClass] internal unsafe partial struct cwn { }
	[NativeCppClass] internal unsafe partial struct cwp { }
	[NativeCppClass] internal unsafe partial struct cwr { }
	[NativeCppClass] internal unsafe partial struct cxo { }
	namespace cyw
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	namespace cyy
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct dch { }
	[NativeCppClass] internal unsafe partial struct dci { }
	[NativeCppClass] internal unsafe partial struct ddo { }
	[NativeCppClass] internal unsafe partial struct ddr { }
	[NativeCppClass] internal unsafe partial struct ddv { }
	[NativeCppClass] internal unsafe partial struct ddw { }
	[NativeCppClass] internal unsafe partial struct eaz { }
	[NativeCppClass] internal unsafe partial struct ebc { }
	[NativeCppClass] internal unsafe partial struct ebf { }
	[NativeCppClass] internal unsafe partial struct ebh { }
	[NativeCppClass] internal unsafe partial struct ebp { }
	[NativeCppClass] internal unsafe partial struct ecf { }
	[NativeCppClass] internal unsafe partial struct ecg { }
	[NativeCppClass] internal unsafe partial struct ect { }
	[NativeCppClass] internal unsafe partial struct ecw { }
	[NativeCppClass] internal unsafe partial struct ecx { }
	[NativeCppClass] internal unsafe partial struct edb { }
	[NativeCppClass] internal unsafe partial struct edc { }
	[NativeCppClass] internal unsafe partial struct ede { }
	[NativeCppClass] internal unsafe partial struct edg { }
	[NativeCppClass] internal unsafe partial struct eft { }
	[NativeCppClass] internal unsafe partial struct eid { }
	[NativeCppClass] internal unsafe partial struct ekz { }
	[NativeCppClass] internal unsafe partial struct erb { }
	[NativeCppClass] internal unsafe partial struct ewo { }
	[NativeCppClass] internal unsafe partial struct exception { }
	[NativeCppClass] internal unsafe partial struct faf { }
	[NativeCppClass] internal unsafe partial struct fdk { }
	[NativeCppClass] internal unsafe partial struct fdn { }
	[NativeCppClass] internal unsafe partial struct fdq { }
	[NativeCppClass] internal unsafe partial struct fdx { }
	[NativeCppClass] internal unsafe partial struct fdz { }
	[NativeCppClass] internal unsafe partial struct feg { }
	[NativeCppClass] internal unsafe partial struct fei { }
	[NativeCppClass] internal unsafe partial struct fek { }
	[NativeCppClass] internal unsafe partial struct fem { }
	[NativeCppClass] internal unsafe partial struct feq { }
	[NativeCppClass] internal unsafe partial struct few { }
	[NativeCppClass] internal unsafe partial struct fey { }
	[NativeCppClass] internal unsafe partial struct ffa { }
	[NativeCppClass] internal unsafe partial struct ffc { }
	[NativeCppClass] internal unsafe partial struct ffe { }
	[NativeCppClass] internal unsafe partial struct ffg { }
	[NativeCppClass] internal unsafe partial struct ffw { }
	[NativeCppClass] internal unsafe partial struct fga { }
	[NativeCppClass] internal unsafe partial struct fge { }
	[NativeCppClass] internal unsafe partial struct fgq { }
	[NativeCppClass] internal unsafe partial struct fgy { }
	[NativeCppClass] internal unsafe partial struct fia { }
	[NativeCppClass] internal unsafe partial struct fid { }
	[NativeCppClass] internal unsafe partial struct fif { }
	[NativeCppClass] internal unsafe partial struct fji { }
	[NativeCppClass] internal unsafe partial struct fjm { }
	[NativeCppClass] internal unsafe partial struct fjw { }
	[NativeCppClass] internal unsafe partial struct fjx { }
	[NativeCppClass] internal unsafe partial struct fkb { }
	[NativeCppClass] internal unsafe partial struct fkg { }
	[NativeCppClass] internal unsafe partial struct fkl { }
	[NativeCppClass] internal unsafe partial struct fkw { }
	[NativeCppClass] internal unsafe partial struct fle { }
	[NativeCppClass] internal unsafe partial struct fli { }
	[NativeCppClass] internal unsafe partial struct flx { }
	[NativeCppClass] internal unsafe partial struct fmb { }
	[NativeCppClass] internal unsafe partial struct fmo { }
	[NativeCppClass] internal unsafe partial struct fmt { }
	[NativeCppClass] internal unsafe partial struct fno { }
	[NativeCppClass]
	internal unsafe partial struct fnp
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct fnv { }
	[NativeCppClass] internal unsafe partial struct fpl { }
	[NativeCppClass] internal unsafe partial struct fpo { }
	[NativeCppClass] internal unsafe partial struct fpr { }
	[NativeCppClass] internal unsafe partial struct fpu { }
	[NativeCppClass] internal unsafe partial struct fqs { }
	[NativeCppClass] internal unsafe partial struct fqz { }
	[NativeCppClass] internal unsafe partial struct frg { }
	[NativeCppClass] internal unsafe partial struct frt { }
	[NativeCppClass] internal unsafe partial struct fws { }
	[NativeCppClass] internal unsafe partial struct fzq { }
	[NativeCppClass] internal unsafe partial struct fzv { }
	[NativeCppClass] internal unsafe partial struct gcs { }
	[NativeCppClass] internal unsafe partial struct gdk { }
	[NativeCppClass] internal unsafe partial struct hbd { }
	[NativeCppClass] internal unsafe partial struct hbe { }
	[NativeCppClass] internal unsafe partial struct hbf { }
	[NativeCppClass] internal unsafe partial struct hbr { }
	namespace hbt
	{
		[NativeCppClass] internal unsafe partial struct _Node { }
	}
	[NativeCppClass] internal unsafe partial struct hbu { }
	[NativeCppClass] internal unsafe partial struct hby { }
	namespace ios_base
	{
		[NativeCppClass] internal unsafe partial struct failure { }
	}
	[NativeCppClass] internal unsafe partial struct locale { }
	[NativeCppClass] internal unsafe partial struct logic_error { }
	[NativeCppClass] internal unsafe partial struct nc { }
	[NativeCppClass] internal unsafe partial struct og { }
	[NativeCppClass] internal unsafe partial struct out_of_range { }
	[NativeCppClass] internal unsafe partial struct overflow_error { }
	[NativeCppClass] internal unsafe partial struct oz { }
	[NativeCppClass] internal unsafe partial struct ph { }
	[NativeCppClass] internal unsafe partial struct qj { }
	[NativeCppClass] internal unsafe partial struct random_access_iterator_tag { }
	[NativeCppClass] internal unsafe partial struct system_error { }
	namespace tr1
	{
		[NativeCppClass] internal unsafe partial struct Tr1BotPointer { }
		[NativeCppClass] internal unsafe partial struct Tr1Buffer { }
		[NativeCppClass] internal unsafe partial struct Tr1BufferBase { }
		[NativeCppClass] internal unsafe partial struct Tr1Container { }
		[NativeCppClass] internal unsafe partial struct Tr1ContainerBase { }
		[NativeCppClass] internal unsafe partial struct Tr1CyePointer { }
		[NativeCppClass] internal unsafe partial struct Tr1CygPointer { }
		[NativeCppClass] internal unsafe partial struct Tr1CyuPointer { }
		[NativeCppClass] internal unsafe partial struct Tr1CyvPointer { }
		[NativeCppClass] internal unsafe partial struct Tr1CzaPointer { }
		[NativeCppClass] internal unsafe partial struct Tr1Handle { }
		[NativeCppClass] internal unsafe partial struct Tr1HandleBase { }
		[NativeCppClass] internal unsafe partial struct Tr1Queue { }
		[NativeCppClass] internal unsafe partial struct Tr1QueueBase { }
		[NativeCppClass] internal unsafe partial struct TrBuffer { }
		[NativeCppClass] internal unsafe partial struct _Ignore { }
		[NativeCppClass] internal unsafe partial struct _Ref_count_base { }
		[NativeCppClass] internal unsafe partial struct acq { }
		[NativeCppClass] internal unsafe partial struct afk { }
		[NativeCppClass] internal unsafe partial struct afm { }
		[NativeCppClass] internal unsafe partial struct afo { }
		[NativeCppClass] internal unsafe partial struct afy { }
		[NativeCppClass] internal unsafe partial struct agb { }
		[NativeCppClass] internal unsafe partial struct agf { }
		[NativeCppClass] internal unsafe partial struct agm { }
		[NativeCppClass] internal unsafe partial struct aha { }
		[NativeCppClass] internal unsafe partial struct ahd { }
		[NativeCppClass] internal unsafe partial struct ahf { }
		[NativeCppClass] internal unsafe partial struct ahg { }
		[NativeCppClass] internal unsafe partial struct ahl { }
		[NativeCppClass] internal unsafe partial struct boo { }
		[NativeCppClass] internal unsafe partial struct bop { }
		[NativeCppClass] internal unsafe partial struct boq { }
		[NativeCppClass] internal unsafe partial struct bor { }
		[NativeCppClass] internal unsafe partial struct bos { }
		[NativeCppClass] internal unsafe partial struct bou { }
		[NativeCppClass] internal unsafe partial struct bqk { }
		[NativeCppClass] internal unsafe partial struct bsc { }
		[NativeCppClass] internal unsafe partial struct bzw { }
		[NativeCppClass] internal unsafe partial struct bzx { }
		[NativeCppClass] internal unsafe partial struct caa { }
		[NativeCppClass] internal unsafe partial struct cab { }
		[NativeCppClass] internal unsafe partial struct cae { }
		[NativeCppClass] internal unsafe partial struct caf { }
		[NativeCppClass] internal unsafe partial struct cai { }
		[NativeCppClass] internal unsafe partial struct caj { }
		[NativeCppClass] internal unsafe partial struct can { }
		[NativeCppClass] internal unsafe partial struct cao { }
		[NativeCppClass] internal unsafe partial struct car { }
		[NativeCppClass] internal unsafe partial struct cas { }
		[NativeCppClass] internal unsafe partial struct cau { }
		[NativeCppClass] internal unsafe partial struct cax { }
		[NativeCppClass] internal unsafe partial struct cay { }
		[NativeCppClass] internal unsafe partial struct cbn { }
		[NativeCppClass] internal unsafe partial struct cbz { }
		[NativeCppClass] internal unsafe partial struct ccg { }
		[NativeCppClass] internal unsafe partial struct cci { }
		[NativeCppClass] internal unsafe partial struct cck { }
		[NativeCppClass] internal unsafe partial struct ccm { }
		[NativeCppClass] internal unsafe partial struct cco { }
		[NativeCppClass] internal unsafe partial struct ccq { }
		[NativeCppClass] internal unsafe partial struct ccs { }
		[NativeCppClass] internal unsafe partial struct ccu { }
		[NativeCppClass] internal unsafe partial struct ccw { }
		[NativeCppClass] internal unsafe partial struct ccy { }
		[NativeCppClass] internal unsafe partial struct cdb { }
		[NativeCppClass] internal unsafe partial struct cde { }
		[NativeCppClass] internal unsafe partial struct cdh { }
		[NativeCppClass] internal unsafe partial struct cdk { }
		[NativeCppClass] internal unsafe partial struct cdn { }
		[NativeCppClass] internal unsafe partial struct cdq { }
		[NativeCppClass] internal unsafe partial struct cdt { }
		[NativeCppClass] internal unsafe partial struct cdw { }
		[NativeCppClass] internal unsafe partial struct cea { }
		[NativeCppClass] internal unsafe partial struct ceb { }
		[NativeCppClass] internal unsafe partial struct cec { }
		[NativeCppClass] internal unsafe partial struct ced { }
		[NativeCppClass] internal unsafe partial struct cee { }
		[NativeCppClass] internal unsafe partial struct cef { }
		[NativeCppClass] internal unsafe partial struct ceg { }
		[NativeCppClass] internal unsafe partial struct ceh { }
		[NativeCppClass] internal unsafe partial struct cei { }
		[NativeCppClass] internal unsafe partial struct cej { }
		[NativeCppClass] internal unsafe partial struct cel { }
		[NativeCppClass] internal unsafe partial struct cet { }
		[NativeCppClass] internal unsafe partial struct cew { }
		[NativeCppClass] internal unsafe partial struct cez { }
		[NativeCppClass] internal unsafe partial struct cfc { }
		[NativeCppClass] internal unsafe partial struct cfg { }
		[NativeCppClass] internal unsafe partial struct cfj { }
		[NativeCppClass] internal unsafe partial struct cfm { }
		[NativeCppClass] internal unsafe partial struct cwq { }
		[NativeCppClass] internal unsafe partial struct ems { }
		[NativeCppClass] internal unsafe partial struct fbh { }
		[NativeCppClass] internal unsafe partial struct fbq { }
		[NativeCppClass] internal unsafe partial struct fil { }
		[NativeCppClass] internal unsafe partial struct fip { }
		[NativeCppClass] internal unsafe partial struct fiq { }
		[NativeCppClass] internal unsafe partial struct fiv { }
		[NativeCppClass] internal unsafe partial struct fld { }
		[NativeCppClass] internal unsafe partial struct hba { }
		[NativeCppClass] internal unsafe partial struct hbl { }
		[NativeCppClass] internal unsafe partial struct hbn { }
		[NativeCppClass] internal unsafe partial struct hbq { }
		[NativeCppClass] internal unsafe partial struct ze { }
		[NativeCppClass] internal unsafe partial struct zf { }
		[NativeCppClass] internal unsafe partial struct zj { }
		[NativeCppClass] internal unsafe partial struct zk { }
		[NativeCppClass] internal unsafe partial struct zs { }
		[NativeCppClass] internal unsafe partial struct zt { }
	}
	[NativeCppClass] internal unsafe partial struct xy { }
	[NativeCppClass] internal unsafe partial struct yd { }
	[NativeCppClass] internal unsafe partial struct yf { }
	[NativeCppClass] internal unsafe partial struct yg { }
	[NativeCppClass] internal unsafe partial struct yk { }
	[NativeCppClass] internal unsafe partial struct yv { }
}
