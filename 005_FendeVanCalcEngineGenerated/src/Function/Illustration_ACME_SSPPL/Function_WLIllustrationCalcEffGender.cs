/*
 * Returns the gender code for a segment. When exactly one role is attached, the code is that
 * role's "RoleGender_<guid>" value from RolesDataCollection. With no roles or with more than one
 * role, it stays "01".
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using System.Xml.Serialization;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	public static class Function_WLIllustrationCalcEffGender
	{
		/// <summary>
		/// Shared helper resolved once from the Ninject kernel.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	
		public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, Object> RolesDataCollection)
		{
	
			//// Application Constants
			double PINFINITY = AsHelper.ToDouble(999999999999);
			int CONE = AsHelper.ToInt(1);
			double CDONE = AsHelper.ToDouble(1);
			double CDZERO = AsHelper.ToDouble(0);
			int CZERO = AsHelper.ToInt(0);
			int NONE = AsHelper.ToInt(-1);
			double NDONE = AsHelper.ToDouble(-1.0);
			string CHECKED = Convert.ToString("CHECKED");
			string UNCHECKED = Convert.ToString("UNCHECKED");
			bool TRUE = AsHelper.ToBool(true);
			bool FALSE = AsHelper.ToBool(false);
			string DEFPOLTYPEREINSTARTYR01 = Convert.ToString("01");
			string DEFPOLTYPEREINSTARTYR00 = Convert.ToString("00");
			int LIFEAMOUNT1 = AsHelper.ToInt(1);
			int LIFEAMOUNT0 = AsHelper.ToInt(0);
			string NA = Convert.ToString("NA");
			double PIE = AsHelper.ToDouble(3.141592);
			int LIFE2 = AsHelper.ToInt(2);
	
			// Starts as "01", so an empty role list returns "01".
			string EffGender = "01";
			int SegmentRolesGUIDCount = SegmentRolesGUIDArray.Count;
			// With more than one role, the gender is reset to "01" and no role's gender is read.
			if(SegmentRolesGUIDCount > CONE)
			{
				EffGender = Convert.ToString("01");
			}
			
			if(SegmentRolesGUIDCount == CONE)
			{
				// This loop only runs when the count is exactly 1, so it makes a single pass that
				// reads the only role's gender.
				for(int ilocal = 0; ilocal < SegmentRolesGUIDCount; ilocal++)
				{
					int index_i = ilocal;
					string ElementCounter = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, index_i));
					string KeyGUID = "RoleGender_" + ElementCounter;
					EffGender = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, KeyGUID));
				}
			}
			
			return  EffGender;
	
		}
	
	}
}
