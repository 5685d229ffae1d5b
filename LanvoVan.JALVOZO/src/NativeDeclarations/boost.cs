// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace boost
{
	[NativeCppClass] internal unsafe partial struct AlgoSyntheticOrderPointer { }
	[NativeCppClass] internal unsafe partial struct AlgoSyntheticOrderSharedPointer { }
	[NativeCppClass] internal unsafe partial struct BblHolder { }
	[NativeCppClass] internal unsafe partial struct BklHandle { }
	[NativeCppClass] internal unsafe partial struct BkxNativeObject { }
	[NativeCppClass] internal unsafe partial struct BulkFillList { }
	[NativeCppClass] internal unsafe partial struct CumHandle { }
	[NativeCppClass] internal unsafe partial struct CunHandle { }
	[NativeCppClass] internal unsafe partial struct CuqHandle { }
	[NativeCppClass] internal unsafe partial struct CvcNativeObject { }
	[NativeCppClass] internal unsafe partial struct CvdNativeObject { }
	[NativeCppClass] internal unsafe partial struct CveNativeObject { }
	[NativeCppClass] internal unsafe partial struct DrlHandle { }
	[NativeCppClass] internal unsafe partial struct DrzHandle { }
	[NativeCppClass] internal unsafe partial struct DwgHandle { }
	[NativeCppClass] internal unsafe partial struct DxxVariant { }
	[NativeCppClass] internal unsafe partial struct DyaFlag { }
	[NativeCppClass] internal unsafe partial struct EnableIfDummy { }
	[NativeCppClass] internal unsafe partial struct FillRecord { }
	[NativeCppClass] internal unsafe partial struct FillStatusList { }
	[NativeCppClass] internal unsafe partial struct FillsBySokList { }
	[NativeCppClass] internal unsafe partial struct OrderPointer { }
	[NativeCppClass] internal unsafe partial struct OrderRecord { }
	[NativeCppClass] internal unsafe partial struct SharedDataBuffer { }
	[NativeCppClass] internal unsafe partial struct StaleOrderList { }
	[NativeCppClass] internal unsafe partial struct SyntheticOrderPointer { }
	[NativeCppClass] internal unsafe partial struct WrPointer { }
	[NativeCppClass] internal unsafe partial struct ZrPointer { }
	[NativeCppClass] internal unsafe partial struct aau { }
	namespace asio
	{
		namespace detail
		{
			namespace eix
			{
				[NativeCppClass] internal unsafe partial struct operations { }
			}
			[NativeCppClass] internal unsafe partial struct fhc { }
			[NativeCppClass] internal unsafe partial struct fhd { }
			[NativeCppClass] internal unsafe partial struct fhf { }
			[NativeCppClass] internal unsafe partial struct fhk { }
			[NativeCppClass] internal unsafe partial struct fhl { }
			[NativeCppClass] internal unsafe partial struct gba { }
			[NativeCppClass] internal unsafe partial struct gbt { }
			[NativeCppClass] internal unsafe partial struct gbu { }
		}
		[NativeCppClass] internal unsafe partial struct invalid_service_owner { }
		namespace io_service
		{
			[NativeCppClass] internal unsafe partial struct id { }
		}
		[NativeCppClass] internal unsafe partial struct service_already_exists { }
	}
	[NativeCppClass] internal unsafe partial struct bcs { }
	[NativeCppClass] internal unsafe partial struct bjn { }
	[NativeCppClass] internal unsafe partial struct bjo { }
	[NativeCppClass] internal unsafe partial struct bjt { }
	[NativeCppClass] internal unsafe partial struct cmz { }
	[NativeCppClass] internal unsafe partial struct dai { }
	[NativeCppClass] internal unsafe partial struct daj { }
	[NativeCppClass] internal unsafe partial struct dak { }
	[NativeCppClass] internal unsafe partial struct dal { }
	[NativeCppClass] internal unsafe partial struct dam { }
	[NativeCppClass] internal unsafe partial struct dan { }
	[NativeCppClass] internal unsafe partial struct dao { }
	[NativeCppClass] internal unsafe partial struct dav { }
	[NativeCppClass] internal unsafe partial struct daw { }
	[NativeCppClass] internal unsafe partial struct dax { }
	[NativeCppClass] internal unsafe partial struct daz { }
	[NativeCppClass] internal unsafe partial struct dba { }
	[NativeCppClass] internal unsafe partial struct dbb { }
	[NativeCppClass] internal unsafe partial struct dbc { }
	[NativeCppClass] internal unsafe partial struct dcq { }
	namespace detail
	{
		[NativeCppClass] internal unsafe partial struct AlgoSyntheticOrderCountedImpl { }
		[NativeCppClass] internal unsafe partial struct BasicOrderCountedImpl { }
		[NativeCppClass] internal unsafe partial struct DrvHandle { }
		[NativeCppClass] internal unsafe partial struct DswHandle { }
		[NativeCppClass] internal unsafe partial struct FillCountedImpl { }
		[NativeCppClass] internal unsafe partial struct SharedCountDeleter { }
		[NativeCppClass] internal unsafe partial struct cnc { }
		[NativeCppClass] internal unsafe partial struct czd { }
		[NativeCppClass] internal unsafe partial struct ebq { }
		namespace @function
		{
			[NativeCppClass] internal unsafe partial struct bcr { }
			[NativeCppClass] internal unsafe partial struct fmn { }
			[NativeCppClass] internal unsafe partial struct function_buffer { }
			[NativeCppClass] internal unsafe partial struct function_ptr_tag { }
			[NativeCppClass] internal unsafe partial struct functor_manager_operation_type { }
		}
		[NativeCppClass] internal unsafe partial struct fys { }
		[NativeCppClass] internal unsafe partial struct gdw { }
		[NativeCppClass] internal unsafe partial struct shared_count { }
		[NativeCppClass] internal unsafe partial struct sp_any_pointer { }
	}
	[NativeCppClass] internal unsafe partial struct ehe { }
	[NativeCppClass] internal unsafe partial struct eof { }
	[NativeCppClass] internal unsafe partial struct eog { }
	[NativeCppClass] internal unsafe partial struct eoh { }
	[NativeCppClass] internal unsafe partial struct eoi { }
	[NativeCppClass] internal unsafe partial struct eoj { }
	[NativeCppClass] internal unsafe partial struct eok { }
	[NativeCppClass] internal unsafe partial struct eol { }
	[NativeCppClass] internal unsafe partial struct eom { }
	[NativeCppClass] internal unsafe partial struct eon { }
	[NativeCppClass] internal unsafe partial struct eqo { }
	[NativeCppClass] internal unsafe partial struct function_base { }
	[NativeCppClass] internal unsafe partial struct gce { }
	[NativeCppClass] internal unsafe partial struct gcm { }
	[NativeCppClass] internal unsafe partial struct gcn { }
	[NativeCppClass] internal unsafe partial struct gco { }
	[NativeCppClass] internal unsafe partial struct gcp { }
	[NativeCppClass] internal unsafe partial struct gcq { }
	[NativeCppClass] internal unsafe partial struct gcr { }
	namespace gregorian
	{
		[NativeCppClass] internal unsafe partial struct bad_day_of_month { }
		[NativeCppClass] internal unsafe partial struct bad_day_of_year { }
		[NativeCppClass] internal unsafe partial struct bad_month { }
		[NativeCppClass] internal unsafe partial struct bad_weekday { }
		[NativeCppClass] internal unsafe partial struct bad_year { }
	}
	namespace io
	{
		[NativeCppClass] internal unsafe partial struct bad_format_string { }
		namespace detail
		{
			[NativeCppClass] internal unsafe partial struct DytItem { }
		}
		[NativeCppClass] internal unsafe partial struct format_error { }
		[NativeCppClass] internal unsafe partial struct too_few_args { }
		[NativeCppClass] internal unsafe partial struct too_many_args { }
	}
	namespace mpl
	{
		[NativeCppClass] internal unsafe partial struct DxpTag { }
	}
	namespace noncopyable_
	{
		[NativeCppClass] internal unsafe partial struct noncopyable { }
	}
	namespace optional_detail
	{
		[NativeCppClass] internal unsafe partial struct OptionalBase { }
		[NativeCppClass] internal unsafe partial struct OptionalStorage { }
	}
	namespace system
	{
		[NativeCppClass] internal unsafe partial struct error_category { }
		[NativeCppClass] internal unsafe partial struct error_code { }
	}
}
