/*
 * Lookup tables for lifting holes: the load capacity in kg, chosen by pipe material, part material
 * and hole diameter, and the rebar dimensions, bar size and bending radius, chosen by diameter. It
 * also holds shared static rebar settings and the enums whose integer values select the table
 * entries. The methods take plain ints and compare them against casts of these enums, so callers
 * pass the enum values as int. The class keeps no instance state, so the calls are independent and
 * can be made in any order.
 */
#region usings

using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;
using TSMUI = Tekla.Structures.Model.UI;
using Tekla.Structures.Catalogs;
#endregion usings

namespace LiftingInserts_BL_Namespace
{
	/// <summary>
	/// Its only instance members are the lookups below, whose results depend only on their
	/// arguments.
	/// </summary>
	public class LiftingHoleSpecification
	{
		#region methods
		#region double dCapacity
		/*
		 * Lifting Inserts - Capacity Table for Steel Tubes
		 * ************************************************
		 * Lifting Holes according to Manufacture Recommendation
		 */
		public double GetCapacity(int eLiftingPartMaterial,
								  int eLiftingHolePipeMaterial,
								  int eLiftingHoleSize)
		{
			// Stays 0.0 for any combination not listed, such as NOT_DEFINED or AUTOMATIC, so a
			// zero result means no table entry.
			double dCapacity = 0.0;
			
			// The nested switches go pipe material, then part material, then hole size; for
			// example STEEL_5_MM, IMACRO and DIAMETER_120 give 43950 kg.
			switch (eLiftingHolePipeMaterial)
			{
				// With the plastic pipe, the 120 and 140 sizes give the same 20350 and 23000 for
				// both part materials; only the smaller sizes differ.
				case (int)eLiftingHolePipeMaterials.PLASTIC_3_MM:


					switch (eLiftingPartMaterial)
					{
						case (int)eLiftingPartMaterials.S355J2:

							switch (eLiftingHoleSize)
							{
								case (int)eLiftingHoleSizes.DIAMETER_70:
									dCapacity = 2800.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_80:
									dCapacity = 4850.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_100:
									dCapacity = 11500.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_120:
									dCapacity = 20350.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_140:
									dCapacity = 23000.0; //[kg]
									break;
							}
							break;
						case (int)eLiftingPartMaterials.IMACRO:

							switch (eLiftingHoleSize)
							{
								case (int)eLiftingHoleSizes.DIAMETER_70:
									dCapacity = 5550.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_80:
									dCapacity = 9600.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_100:
									dCapacity = 17600.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_120:
									dCapacity = 20350.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_140:
									dCapacity = 23000.0; //[kg]
									break;
							}
							break;
					}
					break;
				// For 70, 80 and S355J2 100 the steel pipe gives the same values as the plastic
				// pipe; the larger sizes rise above them.
				case (int)eLiftingHolePipeMaterials.STEEL_5_MM:

					switch (eLiftingPartMaterial)
					{
						case (int)eLiftingPartMaterials.S355J2:

							switch (eLiftingHoleSize)
							{
								case (int)eLiftingHoleSizes.DIAMETER_70:
									dCapacity = 2800.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_80:
									dCapacity = 4850.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_100:
									dCapacity = 11500.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_120:
									dCapacity = 22250.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_140:
									dCapacity = 38150.0; //[kg]
									break;
							}
							break;
						case (int)eLiftingPartMaterials.IMACRO:

							switch (eLiftingHoleSize)
							{
								case (int)eLiftingHoleSizes.DIAMETER_70:
									dCapacity = 5550.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_80:
									dCapacity = 9600.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_100:
									dCapacity = 22650.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_120:
									dCapacity = 43950.0; //[kg]
									break;
								case (int)eLiftingHoleSizes.DIAMETER_140:
									dCapacity = 75250.0; //[kg]
									break;
							}
							break;
					}
					break;
			}

			return dCapacity;
		}
		#endregion double dCapacity

		#region double dRebarDimension_a, double dRebarDimension_b
		/*
		 * Lifting Inserts - Reinforcing Bar Dimensions
		 * ********************************************
		 * Lifting Holes according to Manufacture Recommendation
		 */
		internal void GetRebarDimensionsBasedOnLiftingHoleDiameter(ref double dRebarDimension_a,
																ref double dRebarDimension_b,
																int eLiftingHoleSize)
		{
			try
			{
				// A size with no case, such as AUTOMATIC, leaves both ref values as the caller set
				// them.
				switch (eLiftingHoleSize)
				{
					// Dimension a is 400 for sizes 70 and 80 and 600 from 100 upward; dimension b
					// grows by 20 per size, from 120 to 200.
					case (int)eLiftingHoleSizes.DIAMETER_70:
						dRebarDimension_a = 400.0;
						dRebarDimension_b = 120.0;
						break;
					case (int)eLiftingHoleSizes.DIAMETER_80:
						dRebarDimension_a = 400.0;
						dRebarDimension_b = 140.0;
						break;
					case (int)eLiftingHoleSizes.DIAMETER_100:
						dRebarDimension_a = 600.0;
						dRebarDimension_b = 160.0;
						break;
					case (int)eLiftingHoleSizes.DIAMETER_120:
						dRebarDimension_a = 600.0;
						dRebarDimension_b = 180.0;
						break;
					case (int)eLiftingHoleSizes.DIAMETER_140:
						dRebarDimension_a = 600.0;
						dRebarDimension_b = 200.0;
						break;
				}
			}
			catch {}
		}
		#endregion double dRebarDimension_a, double dRebarDimension_b

		#region string sRebarSize, double dRebarBendingRadius
		/*
		 * Lifting Inserts - Rebar Size and Bending Radius
		 * ***********************************************
		 * Lifting Holes according to Manufacture Recommendation
		 */
		internal void GetRebarsizeAndBendingRadiusBasedOnLiftingHoleDiameter(ref string sRebarSize,
														ref double dRebarBendingRadius,
														int eLiftingHoleSize)
		{
			try
			{
				// As with the dimensions, a size with no case leaves the ref values unchanged.
				switch (eLiftingHoleSize)
				{
					// In each case the bending radius is twice the number in the size string: 8
					// gives 16 and 10 gives 20.
					case (int)eLiftingHoleSizes.DIAMETER_70:
						sRebarSize = "8";
						dRebarBendingRadius = 16;
						break;
					case (int)eLiftingHoleSizes.DIAMETER_80:
						sRebarSize = "8";
						dRebarBendingRadius = 16;
						break;
					case (int)eLiftingHoleSizes.DIAMETER_100:
						sRebarSize = "10";
						dRebarBendingRadius = 20;
						break;
					case (int)eLiftingHoleSizes.DIAMETER_120:
						sRebarSize = "10";
						dRebarBendingRadius = 20;
						break;
					case (int)eLiftingHoleSizes.DIAMETER_140:
						sRebarSize = "10";
						dRebarBendingRadius = 20;
						break;
				}
			}
			catch {}
		}
		#endregion string sRebarSize, double dRebarBendingRadius
		#endregion methods

		#region static fields
		/// <summary>
		/// These public static fields are shared by every caller and can be reassigned at run time,
		/// so a change affects all later uses.
		/// </summary>
		public static string REINFORCING_BAR_GRADE = "A500HW";
		public static string REINFORCING_BAR_PREFIX = "";
		public static int REINFORCING_BAR_START_NUMBER = 1;
		public static double REINFORCING_BAR_FIRST_LAST_SPACING = 50.0;
		public static double REINFORCING_BAR_FROM_PLANE_OFFSET = 50.0;
		public static double LIFTING_HOLE_REINFORCING_CONCRETE_COVER_TOP_OF_HOLE = 35.0;
		public static string REINFORCING_BAR_NAME = "REBAR";
		public static int REINFORCING_BAR_CLASS = 3;
		#endregion static fields

		#region fields
		private const double ANGLE_EPSILON = 0.01; //1/100 degree
		#endregion fields

		#region constructors and destructor
		public LiftingHoleSpecification()
		{}
		#endregion constructors and destructor
	}

	#region public enumerations
	/// <summary>
	/// The members take the values 0 to 6 in order, so DIAMETER_70 is 2; the lookups cast these
	/// values to int to match their int parameters.
	/// </summary>
	public enum eLiftingHoleSizes
	{
		NOT_DEFINED,
		AUTOMATIC,
		DIAMETER_70,
		DIAMETER_80,
		DIAMETER_100,
		DIAMETER_120,
		DIAMETER_140
	}

	public enum eLiftingPartMaterials
	{
		NOT_DEFINED,
		S355J2,
		IMACRO
	}

	/// <summary>
	/// It has the same members in the same order as eLiftingPartMaterials, so the integers match;
	/// the lookups use the plural form.
	/// </summary>
	public enum eLiftingPartMaterial
	{
		NOT_DEFINED,
		S355J2,
		IMACRO
	}

	public enum eLiftingHolePipeMaterials
	{
		NOT_DEFINED,
		PLASTIC_3_MM,
		STEEL_5_MM
	}

	/// <summary>
	/// Its integers match eLiftingHolePipeMaterials member for member; GetCapacity switches on the
	/// plural form.
	/// </summary>
	public enum eLiftingHolePipeMaterial
	{
		NOT_DEFINED,
		PLASTIC_3_MM,
		STEEL_5_MM
	}


	public enum eLiftingInsertCreationTypes
	{
		NOT_DEFINED,
		MAINTAIN_ATTRIBUTES,
		RE_CREATE_READING_ATTRIBUTES_FROM_ATTRIBUTE_FILE
	}
	#endregion public enumerations
}
