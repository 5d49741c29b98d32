/*
 * Lists contractor interface implementation types: NoSystem, numbered Classic and ASPI variants,
 * and Other.
 */
namespace TorvoZo.Oss.Common
{
	public enum ContractorInterfaceImplementationType
	{
		NoSystem,
		Classic_6,
		Classic_7,
		Classic_8,
        Classic_9,
        Classic_9_1,
        Classic_10,
        ASPI_7,
        ASPI_8,
        ASPI_9,
        ASPI_10,
        Other
    }
}
