/*
 * Dongle kinds, each paired through StringAttribute with a text code, such as grd_v1 for GrdV1.
 */
using Client.Core.Portable.Attributes;

namespace Client.Security.Portable.Enums
{
	public enum DongleType
	{
		[StringAttribute("null")]
		Null,
		[StringAttribute("grd_v1")]
		GrdV1,
        [StringAttribute("grd_v1jc")]
        GrdJcV1,
        [StringAttribute("software")]
		Software,
		[StringAttribute("sfw_v2")]
		SfwV2
	};
}
