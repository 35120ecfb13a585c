/*
 * Collects the parameters for lifting loops, wall-end loops, lifting holes, lifting anchors,
 * center-of-gravity marking and stirrups into one aggregate, ModelObjectCreatorData, whose
 * constructor builds one instance of each part. The part constructors fill their fields with the
 * sentinels declared on ModelObjectCreatorData (-1 for integers, -1.1 for doubles, "Uninitialized"
 * for strings) or with a NOT_DEFINED enum member, with a few exceptions noted at the fields.
 * Callers fill values through plain get/set properties that do no checking, then call
 * IsInitialized on the aggregate. That call asks the loop, wall-end loop, hole, anchor and
 * center-of-gravity parts in turn, and the hole part asks its geometry and attribute parts, so it
 * returns true only when every checked field in that tree passes its check.
 */
using System;

namespace LiftingInserts_BL_Namespace
{
    /// <summary>
    /// Root of the parameter tree: it owns one instance of each part and answers IsInitialized for
    /// the parts that have a check.
    /// </summary>
    public class ModelObjectCreatorData
    {
        /// <summary>
        /// Sentinel for int fields. A real value of -1 cannot be told apart from "not set", so
        /// writing -1 into a checked int field makes IsInitialized return false.
        /// </summary>
        public const int UNINITIALIZED_INTEGER_VALUE = -1;
        /// <summary>
        /// Sentinel for double fields, compared with exact equality. So 0, -1 or -1.2 all count as
        /// set, while exactly -1.1 counts as unset. One exception is the lifting hole diameter,
        /// which is checked with &gt; instead of !=.
        /// </summary>
        public const double UNINITIALIZED_VALUE = -1.1;
        /// <summary>
        /// Sentinel for string fields. C# string != compares by value, so null or an empty string
        /// counts as set; only this exact text counts as unset.
        /// </summary>
        public const string UNINITIALIZED_STRING_VALUE = "Uninitialized";

        /// <summary>
        /// The part objects are created in the constructor and can be replaced through the setters
        /// below. Replacing one with null makes IsInitialized return false through its catch block
        /// rather than throw.
        /// </summary>
        private LoopData                m_oLoops;
        private WallEndLoopData         m_oWallEndLoops;
        private LiftingHoleData         m_oLiftingHole;
        private LiftingAnchorData       m_oLiftingAnchor;
        private CenterOfGravityData     m_oCenterOfGravity;
        /// <summary>
        /// StirrupAttributes has no IsInitialized and takes no part in this class's check, so the
        /// aggregate can report true while the stirrup fields are still null or 0.
        /// </summary>
        private StirrupAttributes stirrupAttributes;

        /// <summary>
        /// Each part starts in its unset state, so IsInitialized on a newly built aggregate returns
        /// false until the checked fields of the five checked parts are filled.
        /// </summary>
        public ModelObjectCreatorData()
        {
            m_oLoops = new LoopData();
            m_oLiftingHole = new LiftingHoleData();
            m_oLiftingAnchor = new LiftingAnchorData();
            this.stirrupAttributes = new StirrupAttributes();
            m_oWallEndLoops = new WallEndLoopData();
            m_oCenterOfGravity = new CenterOfGravityData();
        }

        /// <summary>
        /// Returns true only if the loop, hole, anchor, wall-end loop and center-of-gravity parts
        /// each report true. The &amp;&amp; chain stops at the first part that reports false, so
        /// later parts are not asked.
        /// </summary>
        public bool IsInitialized()
        {
            bool bReturn = false;
            try
            {
                if (m_oLoops.IsInitialized() 
                     && m_oLiftingHole.IsInitialized()
                     && m_oLiftingAnchor.IsInitialized()
                     && m_oWallEndLoops.IsInitialized()
                     && m_oCenterOfGravity.IsInitialized()
                   )
                {
                    bReturn = true;
                }
            }
            catch (System.Exception err)
            {
                // Any exception, such as a NullReferenceException from a part replaced with null,
                // is swallowed here; bReturn keeps its false value, so a failure reads as "not
                // initialized".
                err.ToString();
            }
            return bReturn;
        }

        /// <summary>
        /// Instance accessors for the three sentinel constants, so a caller that holds only an
        /// instance can compare against the same values the checks use.
        /// </summary>
        public int cUNINITIALIZED_INTEGER_VALUE { get { return UNINITIALIZED_INTEGER_VALUE; } }
        public double cUNINITIALIZED_VALUE { get { return UNINITIALIZED_VALUE; } }
        public string cUNINITIALIZED_STRING_VALUE { get { return UNINITIALIZED_STRING_VALUE; } }

        /// <summary>
        /// The getter hands out the stored reference, not a copy, so changes made through it change
        /// the part held by this aggregate.
        /// </summary>
        public LoopData oLoops
        {
            get { return m_oLoops; }
            set { m_oLoops = value; }
        }

        public LiftingHoleData oLiftingHoles
        {
            get { return m_oLiftingHole; }
            set { m_oLiftingHole = value; }
        }

        /// <summary>
        /// Exposes the stirrup part under a name that differs from the other part properties; it is
        /// the same object built in the constructor.
        /// </summary>
        public StirrupAttributes Attributes
        {
            get { return this.stirrupAttributes; }
            set { this.stirrupAttributes = value; }
        }

        public LiftingAnchorData oLiftingAnchor
        {
            get { return m_oLiftingAnchor; }
            set { m_oLiftingAnchor = value; }
        }

        public WallEndLoopData oWallEndLoops
        {
            get { return m_oWallEndLoops; }
            set { m_oWallEndLoops = value; }
        }

        public CenterOfGravityData oCenterOfGravity
        {
            get { return m_oCenterOfGravity; }
            set { m_oCenterOfGravity = value; }
        }
    }

    /// <summary>
    /// Parameters for the horizontal lifting loops. IsInitialized demands that each of the 14
    /// fields be moved off its sentinel or NOT_DEFINED, including fields that belong to different
    /// creation options, such as the standard file and the custom component name.
    /// </summary>
    public class LoopData
    {
        /// <summary>
        /// NOT_DEFINED is 0, so default(eLiftingPartPositionEnum) and an unassigned field of this
        /// type both read as NOT_DEFINED, which IsInitialized treats as unset.
        /// </summary>
        public enum eLiftingPartPositionEnum
        {
            NOT_DEFINED = 0,
            AUTOMATIC = 1,
            TOP_IN_FORM = 2,
            FRONT = 3,
            TOP = 4,
            BACK = 5,
            BELOW = 6,
            START_END = 7,
            FINISH_END = 8,
        }

        public enum eVerticalLiftingTypes
        {
            NOT_DEFINED         = 0,            
            NO_LIFTING_PART     = 1,                            
            LIFTING_HOLE        = 2,
            LIFTING_ANCHOR      = 3
        }

        /// <summary>
        /// No field in this class is typed with this enum; iLoopDimensionType is a plain int, and
        /// its check only rejects -1, so any other integer, including 0, passes.
        /// </summary>
        public enum eLiftingLoopDimensionTypes
        {
            NOT_DEFINED                   = 0,
            DIMENSION_FROM_CENTER_OF_GRAVITY = 1,
            DIMENSION_FROM_END_ONE_LOOP = 2,
            DIMENSION_FROM_END_BOTH_LOOPS = 3,
        }

        /// <summary>
        /// Like the dimension enum, this is not the type of iHorizontalLiftingLoopOffsetType, which
        /// stores an int whose check only rejects -1.
        /// </summary>
        public enum eHorizontalLiftingTransverseOffsetTypes
        {
            NOT_DEFINED                   = 0,
            OFFSET_FROM_CENTER_OF_GRAVITY = 1,
            OFFSET_FROM_CENTERLINE        = 2,
        }

        /// <summary>
        /// The numbering differs from the wall-end component enum: from value 6 upward the two
        /// enums name different members, so converting between them through the underlying integer
        /// changes the meaning.
        /// </summary>
        public enum eHorizontalLiftingLoopComponenTypes
        {
            NOT_DEFINED                 = 0,
            LIFTING_LOOP_ROUND_BAR      = 1,
            LIFTING_LOOP_STRAND         = 2,
            PINTOS_SC_LOOP              = 3,
            PEIKKO_PNLF_LOOP            = 4, 
            CUSTOM_COMPONENT            = 5,
            ANSTAR_AN_LIFTING_ANCHOR    = 6,
            PINTOS_PB_LOOP              = 7,
            PINTOS_SA_LOOP              = 8,
        }

        private eLiftingPartPositionEnum m_eLiftingPartPosition;
        /// <summary>
        /// Stored as int, not as its enum, so the -1 sentinel can be held; a caller converting from
        /// the enum must cast.
        /// </summary>
        private int                      m_iLoopDimensionType;
        private double                   m_dLoopDistanceFromCenterOfGravity;
        private double                   m_dLoopDistanceFromStartOfElement;
        private double                   m_dLoopDistanceFromEndOfElement;
        private int                      m_iHorizontalLiftingLoopOffsetType;
        private double                   m_dHorizontalLiftingLoopTransverseOffset;
        private eVerticalLiftingTypes    m_eVerticalLiftingType;
        private eHorizontalLiftingLoopComponenTypes   m_eHorizontalLiftingLoopComponenType;
        private string                   m_sHorizontalLiftingLoopStandardFile;
        private eLiftingInsertCreationTypes m_eLiftingLoopCreationType;
        private double                   m_dHorizontalLoopAsCustomComponentOffsetOutsideOfElement;
        private string                   m_sHorizontalLiftingLoopCustomComponentName;
        private int m_iInnerShellClass;

        /// <summary>
        /// Puts every field into its unset form: enums to NOT_DEFINED and the rest to the
        /// ModelObjectCreatorData sentinels, matching the 14 checks in IsInitialized.
        /// </summary>
        public LoopData()
        {
            m_eLiftingPartPosition = eLiftingPartPositionEnum.NOT_DEFINED;
            m_iLoopDimensionType = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE;
            m_dLoopDistanceFromCenterOfGravity = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_dLoopDistanceFromStartOfElement = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_dLoopDistanceFromEndOfElement = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_iHorizontalLiftingLoopOffsetType = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE;
            m_dHorizontalLiftingLoopTransverseOffset = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_eVerticalLiftingType = eVerticalLiftingTypes.NOT_DEFINED;
            m_eHorizontalLiftingLoopComponenType= eHorizontalLiftingLoopComponenTypes.NOT_DEFINED;
            m_sHorizontalLiftingLoopStandardFile = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE;
            m_eLiftingLoopCreationType = eLiftingInsertCreationTypes.NOT_DEFINED;
            m_dHorizontalLoopAsCustomComponentOffsetOutsideOfElement = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_sHorizontalLiftingLoopCustomComponentName = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE;
            m_iInnerShellClass = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE;
        }

        /// <summary>
        /// Returns true only when all 14 fields differ from their unset form. For example, a loop
        /// with every field filled except a custom component name still equal to "Uninitialized"
        /// returns false, even if the creation type does not use a custom component.
        /// </summary>
        public bool IsInitialized()
        {
            bool bReturn = false;
            try
            {
                if (m_eLiftingPartPosition != eLiftingPartPositionEnum.NOT_DEFINED
                     && m_iLoopDimensionType != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE
                     && m_dLoopDistanceFromCenterOfGravity != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_dLoopDistanceFromStartOfElement != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_dLoopDistanceFromEndOfElement != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_iHorizontalLiftingLoopOffsetType != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE
                     && m_dHorizontalLiftingLoopTransverseOffset != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_eVerticalLiftingType != eVerticalLiftingTypes.NOT_DEFINED
                     && m_eHorizontalLiftingLoopComponenType!= eHorizontalLiftingLoopComponenTypes.NOT_DEFINED
                     && m_sHorizontalLiftingLoopStandardFile != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE
                     && m_eLiftingLoopCreationType != eLiftingInsertCreationTypes.NOT_DEFINED
                     && m_dHorizontalLoopAsCustomComponentOffsetOutsideOfElement != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_sHorizontalLiftingLoopCustomComponentName != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE
                     && m_iInnerShellClass != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE
                   )
                {
                    bReturn = true;
                }
            }
            catch (System.Exception err)
            {
                // Exceptions are swallowed and the method reports false.
                err.ToString();
            }
            return bReturn;
        }

//----------------------------------------------------------------------ADDITIONAL GUI OPTIONAL PARAMETERS STARTS

        public eLiftingPartPositionEnum eLiftingPartPosition
        {
            get { return m_eLiftingPartPosition; }
            set { m_eLiftingPartPosition = value; }
        }

        /// <summary>
        /// No range check: any int is stored, and only -1 makes IsInitialized fail.
        /// </summary>
        public int iLoopDimensionType
        {
            get { return m_iLoopDimensionType; }
            set { m_iLoopDimensionType = value; }
        }

        /// <summary>
        /// The three distance fields are all checked, whichever dimension type is chosen, so each
        /// must be set to something other than -1.1 before IsInitialized returns true.
        /// </summary>
        public double dLoopDistanceFromCenterOfGravity
        {
            get { return m_dLoopDistanceFromCenterOfGravity; }
            set { m_dLoopDistanceFromCenterOfGravity = value; }
        }

        public double dLoopDistanceFromStartOfElement
        {
            get { return m_dLoopDistanceFromStartOfElement; }
            set { m_dLoopDistanceFromStartOfElement = value; }
        }

        public double dLoopDistanceFromEndOfElement
        {
            get { return m_dLoopDistanceFromEndOfElement; }
            set { m_dLoopDistanceFromEndOfElement = value; }
        }

        public int iHorizontalLiftingLoopOffsetType
        {
            get { return m_iHorizontalLiftingLoopOffsetType; }
            set { m_iHorizontalLiftingLoopOffsetType = value; }
        }

        public double dHorizontalLiftingLoopTransverseOffset
        {
            get { return m_dHorizontalLiftingLoopTransverseOffset; }
            set { m_dHorizontalLiftingLoopTransverseOffset = value; }
        }

        public eVerticalLiftingTypes eVerticalLiftingType
        {
            get { return m_eVerticalLiftingType; }
            set { m_eVerticalLiftingType = value; }
        }

        public eHorizontalLiftingLoopComponenTypes eHorizontalLiftingLoopComponenType
        {
            get { return m_eHorizontalLiftingLoopComponenType; }
            set { m_eHorizontalLiftingLoopComponenType = value; }
        }

        /// <summary>
        /// Setting null here still counts as set, because null differs from the "Uninitialized"
        /// text.
        /// </summary>
        public string sHorizontalLiftingLoopStandardFile
        {
            get { return m_sHorizontalLiftingLoopStandardFile; }
            set { m_sHorizontalLiftingLoopStandardFile = value; }
        }

        public string sHorizontalLiftingLoopCustomComponentName
        {
            get { return m_sHorizontalLiftingLoopCustomComponentName; }
            set { m_sHorizontalLiftingLoopCustomComponentName = value; }
        }

        public eLiftingInsertCreationTypes eLiftingLoopCreationType
        {
            get { return m_eLiftingLoopCreationType; }
            set { m_eLiftingLoopCreationType = value; }
        }

        public double dHorizontalLoopAsCustomComponentOffsetOutsideOfElement
        {
            get { return m_dHorizontalLoopAsCustomComponentOffsetOutsideOfElement; }
            set { m_dHorizontalLoopAsCustomComponentOffsetOutsideOfElement = value; }
        }

        /// <summary>
        /// Stored as int with the -1 sentinel; no range or meaning is enforced here.
        /// </summary>
        public int iInnerShellClass { get { return m_iInnerShellClass; } set { m_iInnerShellClass = value; } }
        //----------------------------------------------------------------------ADDITIONAL GUI OPTIONAL PARAMETERS ENDS
    }

    /// <summary>
    /// Parameters for loops at the wall ends, built on the same pattern as LoopData: sentinel
    /// defaults in the constructor, unchecked setters, and an IsInitialized that needs every one of
    /// its 13 fields set.
    /// </summary>
    public class WallEndLoopData
    {
        /// <summary>
        /// NOT_DEFINED is the zero value, so the default of this enum type reads as unset.
        /// </summary>
        public enum eWallEndLiftingPartPosition
        {
            NOT_DEFINED      = 0, 
            END              = 1,
            START            = 2
        }

        /// <summary>
        /// The wall dimension type is held as an int, iWallLoopDimensionType; its check rejects
        /// only -1, not values outside this enum.
        /// </summary>
        public enum eWallEndLiftingLoopDimensionTypes
        {
            NOT_DEFINED                         = 0,
            DIMENSION_FROM_CENTER_OF_GRAVITY    = 1,
            DIMENSION_FROM_TOP_OF_ELEMENT       = 2,
            DIMENSION_FROM_TOP_AND_BOTTOM       = 3
        }

        public enum eWallEndLiftingTransverseOffsetTypes
        {
            NOT_DEFINED = 0,
            OFFSET_FROM_CENTER_OF_GRAVITY = 1,
            OFFSET_FROM_CENTERLINE = 2
        }

        /// <summary>
        /// Numbering after CUSTOM_COMPONENT differs from LoopData's horizontal component enum;
        /// values 6 and 7 name different members in the two enums.
        /// </summary>
        public enum eWallEndLiftingLoopComponenTypes
        {
            NOT_DEFINED                = 0, 
            LIFTING_LOOP_ROUND_BAR     = 1, 
            LIFTING_LOOP_STRAND        = 2,
            PINTOS_SC_LOOP             = 3,
            PEIKKO_PNLF_LOOP           = 4, 
            CUSTOM_COMPONENT           = 5,
            PINTOS_PB_LOOP             = 6,
            PINTOS_SA_LOOP             = 7
        }

        private eWallEndLiftingPartPosition              m_eWallLiftingPartPosition;
        private int                                      m_iWallLoopDimensionType;
        private double                                   m_dWallLoopDistanceFromCenterOfGravity;
        private double                                   m_dWallLoopDistanceFromStartOfElement;
        private double                                   m_dWallLoopDistanceFromEndOfElement;
        private int                                      m_iWallEndLiftingLoopOffsetType;
        private double                                   m_dWallEndLiftingLoopTransverseOffset;
        private eWallEndLiftingLoopComponenTypes         m_eWallEndLiftingLoopComponenType;
        private string		                             m_sWallEndLiftingLoopStandardFile;
        private eLiftingInsertCreationTypes              m_eWallEndLiftingLoopCreationType;
        private double                                   m_dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement;
        private string                                   m_sWallEndLiftingLoopCustomComponentName;
        /// <summary>
        /// Checked against the double sentinel like the other distances, so it must be set to
        /// something other than -1.1 for IsInitialized to pass.
        /// </summary>
        private double                                   m_dRotateWeightFactor;

        /// <summary>
        /// Sets all 13 fields to their unset form, which is the form IsInitialized checks against.
        /// </summary>
        public WallEndLoopData()
        {
            m_eWallLiftingPartPosition = eWallEndLiftingPartPosition.NOT_DEFINED;
            m_iWallLoopDimensionType = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE;
            m_dWallLoopDistanceFromCenterOfGravity = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_dWallLoopDistanceFromStartOfElement = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_dWallLoopDistanceFromEndOfElement = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_iWallEndLiftingLoopOffsetType = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE;
            m_dWallEndLiftingLoopTransverseOffset = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_eWallEndLiftingLoopComponenType = eWallEndLiftingLoopComponenTypes.NOT_DEFINED;
            m_sWallEndLiftingLoopStandardFile = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE;
            m_eWallEndLiftingLoopCreationType = eLiftingInsertCreationTypes.NOT_DEFINED;
            m_dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_sWallEndLiftingLoopCustomComponentName = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE;
            m_dRotateWeightFactor = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
        }

        /// <summary>
        /// Requires all 13 fields to differ from their unset form. For example, setting everything
        /// except dRotateWeightFactor leaves it at -1.1 and the method returns false.
        /// </summary>
        public bool IsInitialized()
        {
            bool bReturn = false;
            try
            {
                if (m_eWallLiftingPartPosition != eWallEndLiftingPartPosition.NOT_DEFINED
                     && m_iWallLoopDimensionType != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE
                     && m_dWallLoopDistanceFromCenterOfGravity != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_dWallLoopDistanceFromStartOfElement != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_dWallLoopDistanceFromEndOfElement != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_iWallEndLiftingLoopOffsetType != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE
                     && m_dWallEndLiftingLoopTransverseOffset != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_eWallEndLiftingLoopComponenType != eWallEndLiftingLoopComponenTypes.NOT_DEFINED
                     && m_sWallEndLiftingLoopStandardFile != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE
                     && m_eWallEndLiftingLoopCreationType != eLiftingInsertCreationTypes.NOT_DEFINED
                     && m_sWallEndLiftingLoopCustomComponentName != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE
                     && m_dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_dRotateWeightFactor != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                   )
                {
                    bReturn = true;
                }
            }
            catch (System.Exception err)
            {
                // Exceptions are swallowed and the method reports false.
                err.ToString();
            }
            return bReturn;
        }

//-----------------------------------------------------------------------------------ADDITIONAL GUI OPTIONAL PARAMETERS STARTS

        public eWallEndLiftingPartPosition eWallLiftingPartPosition
        {
            get { return m_eWallLiftingPartPosition; }
            set { m_eWallLiftingPartPosition = value; }
        }

        public int iWallLoopDimensionType
        {
            get { return m_iWallLoopDimensionType; }
            set { m_iWallLoopDimensionType = value; }
        }

        public double dWallLoopDistanceFromCenterOfGravity
        {
            get { return m_dWallLoopDistanceFromCenterOfGravity; }
            set { m_dWallLoopDistanceFromCenterOfGravity = value; }
        }

        public double dWallLoopDistanceFromStartOfElement
        {
            get { return m_dWallLoopDistanceFromStartOfElement; }
            set { m_dWallLoopDistanceFromStartOfElement = value; }
        }

        public double dWallLoopDistanceFromEndOfElement
        {
            get { return m_dWallLoopDistanceFromEndOfElement; }
            set { m_dWallLoopDistanceFromEndOfElement = value; }
        }

        public int iWallEndLiftingLoopOffsetType
        {
            get { return m_iWallEndLiftingLoopOffsetType; }
            set { m_iWallEndLiftingLoopOffsetType = value; }
        }

        public double dWallEndLiftingLoopTransverseOffset
        {
            get { return m_dWallEndLiftingLoopTransverseOffset; }
            set { m_dWallEndLiftingLoopTransverseOffset = value; }
        }

        public eWallEndLiftingLoopComponenTypes eWallEndLiftingLoopComponenType
        {
            get { return m_eWallEndLiftingLoopComponenType; }
            set { m_eWallEndLiftingLoopComponenType = value; }
        }

        /// <summary>
        /// Unlike the other string properties of these classes, this one has no "s" prefix, but it
        /// reads and writes the standard file field checked in IsInitialized.
        /// </summary>
        public string WallEndLiftingLoopStandardFile
        {
            get { return m_sWallEndLiftingLoopStandardFile; }
            set { m_sWallEndLiftingLoopStandardFile = value; }
        }

        public eLiftingInsertCreationTypes eWallEndLiftingLoopCreationType
        {
            get { return m_eWallEndLiftingLoopCreationType; }
            set { m_eWallEndLiftingLoopCreationType = value; }
        }

        public string sWallEndLiftingLoopCustomComponentName
        {
            get { return m_sWallEndLiftingLoopCustomComponentName; }
            set { m_sWallEndLiftingLoopCustomComponentName = value; }
        }

        public double dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement
        {
            get { return m_dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement; }
            set { m_dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement = value; }
        }

        public double dRotateWeightFactor
        {
            get { return m_dRotateWeightFactor; }
            set { m_dRotateWeightFactor = value; }
        }

//-----------------------------------------------------------------------------------ADDITIONAL GUI OPTIONAL PARAMETERS ENDS      
    }

    /// <summary>
    /// Plain holder with no sentinel defaults and no IsInitialized: its strings start as null and
    /// its ints as 0, and nothing in this file checks them.
    /// </summary>
    public class StirrupAttributes
    {
        public StirrupAttributes() { }

        private string _stirrupGrade;
        public string StirrupGrade
        {
            get { return this._stirrupGrade; }
            set { this._stirrupGrade = value; }
        }

        private string _stirrupName;
        public string StirrupName
        {
            get { return this._stirrupName; }
            set {this._stirrupName = value; }
        }

        private string _stirrupPrefix;
        public string StirrupPrefix
        {
            get { return this._stirrupPrefix; }
            set { this._stirrupPrefix = value; }
        }

        /// <summary>
        /// Starts at 0, not at the -1 sentinel, so an unfilled start number cannot be told from a
        /// real 0.
        /// </summary>
        private int _stirrupStartNumber;
        public int StirrupStartNumber
        {
            get { return this._stirrupStartNumber; }
            set { this._stirrupStartNumber = value; }
        }

        private int _stirrupClass;
        public int StirrupClass
        {
            get { return this._stirrupClass; }
            set { this._stirrupClass = value; }
        }        
    }

    /// <summary>
    /// Lifting hole parameters split into a geometry part and an attribute part; its IsInitialized
    /// is true only when both parts report true.
    /// </summary>
    public class LiftingHoleData
    {
        public const double LIFTING_HOLE_OFFSET_NOT_SPECIFIED = 100000000; 
        /// <summary>
        /// Not set in the constructor, so it starts as the zero value of YesNoEnum, and
        /// IsInitialized does not look at it.
        /// </summary>
        private Common.CommonFunctions.YesNoEnum m_iCreateLiftingHoleReinforcing;
        private LiftingHoleGeometryData          m_oGeometry;
        private LiftingHoleAttributeData         m_oAttributes;
       
        /// <summary>
        /// Builds the two parts in their unset state; the reinforcing flag is left at its default.
        /// </summary>
        public LiftingHoleData()
        {
            m_oGeometry = new LiftingHoleGeometryData();
            m_oAttributes = new LiftingHoleAttributeData();
        }

        public bool IsInitialized()
        {
            bool bReturn = false;
            try
            {
                // The && stops at the geometry part if it reports false, so the attribute part is
                // not asked in that case.
                if (   m_oGeometry.IsInitialized()
                    && m_oAttributes.IsInitialized()
                  )
                {
                    bReturn = true;
                }
            }
            catch (System.Exception err)
            {
                // Exceptions, for instance from a part replaced with null, are swallowed and the
                // method reports false.
                err.ToString();
            }
            return bReturn;
        }

        public Common.CommonFunctions.YesNoEnum CreateLiftingHoleReinforcing
        {
            get { return m_iCreateLiftingHoleReinforcing; }
            set { m_iCreateLiftingHoleReinforcing = value; }
        }

        public LiftingHoleAttributeData oAttributes
        {
            get { return m_oAttributes; }
            set { m_oAttributes = value; }
        }

        public LiftingHoleGeometryData oGeometry
        {
            get { return m_oGeometry; }
            set { m_oGeometry = value; }
        }
    }

    /// <summary>
    /// Hole position and diameter. The diameter is held twice, as a double and as an eDiameter
    /// member, and IsInitialized needs both to be set.
    /// </summary>
    public class LiftingHoleGeometryData
    {
        /// <summary>
        /// NOT_DEFINED is 0 and counts as unset; AUTOMATIC is a distinct set value and passes the
        /// check.
        /// </summary>
        public enum eDiameter
        {
            NOT_DEFINED         = 0,
            AUTOMATIC           = 1,
            DIAMETER_70         = 2,
            DIAMETER_80         = 3,
            DIAMETER_100        = 4,
            DIAMETER_120        = 5,
            DIAMETER_140        = 6
        }

        public enum eOffsetTypes
        {
            NOT_DEFINED              = 0,
            FROM_CENTER_OF_GRAVITY   = 1,
            FROM_CENTER_LINE         = 2
        }

        /// <summary>
        /// Both offsets use the double sentinel and are compared with !=, so 0 counts as a set
        /// offset.
        /// </summary>
        private double                                     m_dLiftingHoleOffsetFromLoopCenterLongitudinalDimension;
        private double                                     m_dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection;
        private eOffsetTypes                               m_eLiftingHoleOffsetType;
        private double                                     m_dLiftingHoleDiameter;
        private eDiameter                                  m_eLiftingHoleDiameter;

        /// <summary>
        /// Leaves both offsets and the double diameter at -1.1 and both enums at NOT_DEFINED, so
        /// IsInitialized returns false until each is filled.
        /// </summary>
        public LiftingHoleGeometryData()
        {
            m_dLiftingHoleOffsetFromLoopCenterLongitudinalDimension = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_eLiftingHoleOffsetType = eOffsetTypes.NOT_DEFINED;
            m_dLiftingHoleDiameter = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_dLiftingHoleDiameter = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_eLiftingHoleDiameter = eDiameter.NOT_DEFINED;
        }

        /// <summary>
        /// Needs both offsets, the offset type, the double diameter and the enum diameter to be
        /// set. The double diameter uses &gt; -1.1 instead of !=: 0 or -1 pass, while -1.1 or -2
        /// fail.
        /// </summary>
        public bool IsInitialized()
        {
            bool bReturn = false;
            try
            {
                if (   m_dLiftingHoleOffsetFromLoopCenterLongitudinalDimension != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                    && m_dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                    && m_eLiftingHoleOffsetType != eOffsetTypes.NOT_DEFINED
                    && m_dLiftingHoleDiameter > LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                    && m_eLiftingHoleDiameter != eDiameter.NOT_DEFINED    
                  )
                {
                    bReturn = true;
                }
            }
            catch (System.Exception err)
            {
                // Exceptions are swallowed and the method reports false.
                err.ToString();
            }
            return bReturn;
        }

        public double dLiftingHoleOffsetFromLoopCenterLongitudinalDimension
        {
            get { return m_dLiftingHoleOffsetFromLoopCenterLongitudinalDimension; }
            set { m_dLiftingHoleOffsetFromLoopCenterLongitudinalDimension = value; }
        }

        public double dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection
        {
            get { return m_dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection; }
            set { m_dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection = value; }
        }

        public eOffsetTypes eLiftingHoleOffsetType
        {
            get { return m_eLiftingHoleOffsetType; }
            set { m_eLiftingHoleOffsetType = value; }
        }

        public double dLiftingHoleDiameter
        {
            get { return m_dLiftingHoleDiameter; }
            set { m_dLiftingHoleDiameter = value; }
        }

        public eDiameter eLiftingHoleDiameter
        {
            get { return m_eLiftingHoleDiameter; }
            set { m_eLiftingHoleDiameter = value; }
        }
    }

    /// <summary>
    /// Material and pipe-class settings for the lifting hole. IsInitialized needs both materials
    /// off NOT_DEFINED and the pipe class off -1.
    /// </summary>
    public class LiftingHoleAttributeData
    {
        private eLiftingPartMaterial m_eLiftingStudMaterial;
        private eLiftingHolePipeMaterial m_eLiftingHoleReinforcingPipeMaterial;
        /// <summary>
        /// Held as int with the -1 sentinel; any other value, including 0, passes the check.
        /// </summary>
        private int                 m_iLiftingHolePipeClass;

        public LiftingHoleAttributeData()
        {
            m_eLiftingStudMaterial = eLiftingPartMaterial.NOT_DEFINED;
            m_eLiftingHoleReinforcingPipeMaterial = eLiftingHolePipeMaterial.NOT_DEFINED;
            m_iLiftingHolePipeClass = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE;
        }

        public bool IsInitialized()
        {
            bool bReturn = false;
            try
            {
                // A material left at NOT_DEFINED or a class left at -1 makes the result false.
                if (   m_eLiftingStudMaterial != eLiftingPartMaterial.NOT_DEFINED
                    && m_eLiftingHoleReinforcingPipeMaterial != eLiftingHolePipeMaterial.NOT_DEFINED
                    && m_iLiftingHolePipeClass != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE
                    
                  )
                {
                    bReturn = true;
                }
            }
            catch (System.Exception err)
            {
                // Exceptions are swallowed and the method reports false.
                err.ToString();
            }
            return bReturn;
        }

        public eLiftingPartMaterial eLiftingStudMaterial
        {
            get { return m_eLiftingStudMaterial; }
            set { m_eLiftingStudMaterial = value; }
        }

        public eLiftingHolePipeMaterial eLiftingHoleReinforcingPipeMaterial
        {
            get { return m_eLiftingHoleReinforcingPipeMaterial; }
            set { m_eLiftingHoleReinforcingPipeMaterial = value; }
        }

        public int iLiftingHolePipeClass
        {
            get { return m_iLiftingHolePipeClass; }
            set { m_iLiftingHolePipeClass = value; }
        }
    }

    /// <summary>
    /// Lifting anchor parameters. IsInitialized needs all seven fields off their sentinels.
    /// </summary>
    public class LiftingAnchorData
    {
        /// <summary>
        /// This enum has no NOT_DEFINED member and FROM_CENTER_OF_GRAVITY is 0, which is why the
        /// offset type is held as an int with -1 as its unset value; 0 is a real choice here.
        /// </summary>
        public enum eLiftingAnchorOffsetType
        {
            FROM_CENTER_OF_GRAVITY       = 0,
            FROM_CENTER_OF_GRAVITY_ROTATED = 1,
            FROM_CENTER_LINE             = 2,
            FROM_CENTER_LINE_ROTATED     = 3
        }

        /// <summary>
        /// Stores the offset type as int so that -1 can mark it unset; values outside the enum are
        /// not rejected.
        /// </summary>
        private int m_iLiftingAnchorOffsetType;
        private string m_sLiftingAnchorCustomComponentName;
        private string m_sLiftingAnchorAttributeFile;
        private eLiftingInsertCreationTypes m_sLiftingAnchorCreationType;
        private double m_dLiftingAnchorAsCustomComponentOffsetOutOfElement;
        /// <summary>
        /// These two offsets are public fields as well as being exposed through properties below;
        /// writing either way changes the same storage that IsInitialized checks.
        /// </summary>
        public double m_dLiftingAnchorDepthWiseOffset;
        public double m_dLiftingAnchorVerticalOffset;

        /// <summary>
        /// Sets every field to its unset form, including NOT_DEFINED for the creation type.
        /// </summary>
        public LiftingAnchorData()
        {
            m_iLiftingAnchorOffsetType = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE;
            m_sLiftingAnchorCustomComponentName = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE;
            m_sLiftingAnchorAttributeFile = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE;
            m_sLiftingAnchorCreationType = eLiftingInsertCreationTypes.NOT_DEFINED;
            m_dLiftingAnchorAsCustomComponentOffsetOutOfElement = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_dLiftingAnchorDepthWiseOffset = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_dLiftingAnchorVerticalOffset = LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE;
        }

        public bool IsInitialized()
        {
            bool bReturn = false;
            try
            {
                // Each of the seven comparisons must pass. For example, an anchor with every field
                // set except a vertical offset still at -1.1 returns false.
                if (   m_iLiftingAnchorOffsetType != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE
                    && m_sLiftingAnchorCustomComponentName != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE
                    && m_sLiftingAnchorAttributeFile != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE
                    && m_sLiftingAnchorCreationType != eLiftingInsertCreationTypes.NOT_DEFINED
                    && m_dLiftingAnchorAsCustomComponentOffsetOutOfElement != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                    && m_dLiftingAnchorDepthWiseOffset != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                    && m_dLiftingAnchorVerticalOffset != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                  )
                {
                    bReturn = true;
                }
            }
            catch (System.Exception err)
            {
                // Exceptions are swallowed and the method reports false.
                err.ToString();
            }
            return bReturn;
        }

        public int iLiftingAnchorOffsetType
        {
            get { return m_iLiftingAnchorOffsetType; }
            set { m_iLiftingAnchorOffsetType = value; }
        }

        public string sLiftingAnchorCustomComponentName
        {
            get { return m_sLiftingAnchorCustomComponentName; }
            set { m_sLiftingAnchorCustomComponentName = value; }
        }

        public string sLiftingAnchorAttributeFile
        {
            get { return m_sLiftingAnchorAttributeFile; }
            set { m_sLiftingAnchorAttributeFile = value; }
        }

        /// <summary>
        /// Despite the "s" prefix, this property holds an eLiftingInsertCreationTypes value, not a
        /// string; NOT_DEFINED counts as unset.
        /// </summary>
        public eLiftingInsertCreationTypes sLiftingAnchorCreationType
        {
            get { return m_sLiftingAnchorCreationType; }
            set { m_sLiftingAnchorCreationType = value; }
        }

        public double dLiftingAnchorAsCustomComponentOffsetOutOfElement
        {
            get { return m_dLiftingAnchorAsCustomComponentOffsetOutOfElement; }
            set { m_dLiftingAnchorAsCustomComponentOffsetOutOfElement = value; }
        }

        public double dLiftingAnchorDepthWiseOffset
        {
            get { return m_dLiftingAnchorDepthWiseOffset; }
            set { m_dLiftingAnchorDepthWiseOffset = value; }
        }

        public double dLiftingAnchorVerticalOffset
        {
            get { return m_dLiftingAnchorVerticalOffset; }
            set { m_dLiftingAnchorVerticalOffset = value; }
        }

    }


    /// <summary>
    /// Center-of-gravity marking parameters. IsInitialized checks the symbol size, prefix, start
    /// number and part name, but not the marking flag.
    /// </summary>
    public class CenterOfGravityData
    {
        /// <summary>
        /// Starts as No rather than a sentinel and is not part of IsInitialized, so the other four
        /// fields must be set for the aggregate check to pass even when marking is No.
        /// </summary>
        private Common.CommonFunctions.YesNoEnum m_iMarkCenterOfGravity;
        private double m_dCenteOfGravitySymbolSize;
        private string m_sCenterOfGravityPartPrefx;
        private int m_iCenterOfGravityPartStartNumber;
        private string m_sCenterOfGravityPartName;

        /// <summary>
        /// Sets the mark flag to No and the four checked fields to their sentinels.
        /// </summary>
        public CenterOfGravityData()
        {
            m_iMarkCenterOfGravity = Common.CommonFunctions.YesNoEnum.No;
            m_dCenteOfGravitySymbolSize = ModelObjectCreatorData.UNINITIALIZED_VALUE;
            m_sCenterOfGravityPartPrefx = ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE;
            m_iCenterOfGravityPartStartNumber = ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE;
            m_sCenterOfGravityPartName = ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE;
        }

        public bool IsInitialized()
        {
            bool bReturn = false;
            try
            {
                // A start number of 0 passes, since only -1 counts as unset; a null prefix or name
                // also passes.
                if (   m_dCenteOfGravitySymbolSize != LiftingInserts_BL_Namespace.ModelObjectCreatorData.UNINITIALIZED_VALUE
                     && m_sCenterOfGravityPartPrefx != ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE
                     && m_iCenterOfGravityPartStartNumber != ModelObjectCreatorData.UNINITIALIZED_INTEGER_VALUE
                     && m_sCenterOfGravityPartName != ModelObjectCreatorData.UNINITIALIZED_STRING_VALUE
                   )
                {
                    bReturn = true;
                }
            }
            catch (System.Exception err)
            {
                // Exceptions are swallowed and the method reports false.
                err.ToString();
            }
            return bReturn;
        }

        public Common.CommonFunctions.YesNoEnum iMarkCenterOfGravity
        {
            get { return m_iMarkCenterOfGravity; }
            set { m_iMarkCenterOfGravity = value; }
        }

        /// <summary>
        /// Checked with exact != against -1.1, so 0 counts as a set size.
        /// </summary>
        public double dCenteOfGravitySymbolSize
        {
            get { return m_dCenteOfGravitySymbolSize; }
            set { m_dCenteOfGravitySymbolSize = value; }
        }

        public string sCenterOfGravityPartPrefx
        {
            get { return m_sCenterOfGravityPartPrefx; }
            set { m_sCenterOfGravityPartPrefx = value; }
        }

        public int iCenterOfGravityPartStartNumber
        {
            get { return m_iCenterOfGravityPartStartNumber; }
            set { m_iCenterOfGravityPartStartNumber = value; }
        }

        public string sCenterOfGravityPartName
        {
            get { return m_sCenterOfGravityPartName; }
            set { m_sCenterOfGravityPartName = value; }
        }
    }
}
