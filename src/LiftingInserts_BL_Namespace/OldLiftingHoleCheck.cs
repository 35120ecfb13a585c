/*
 * Holds the inputs for a lifting hole capacity check: a hole diameter and two material codes,
 * grouped into a single object. Each value starts at −1, and IsInitialized reports whether real
 * values have been set. The combined object counts as ready only when both its geometry and its
 * material parts are initialized.
 */
using Tekla.Structures.Geometry3d;
using Line = Tekla.Structures.Geometry3d.Line;
using TeklaPline = Tekla.Structures.Model.Polygon;
using Polygon = Tekla.Structures.Geometry3d.Polygon;
using Point = Tekla.Structures.Geometry3d.Point;
using Tekla.Structures.Model;

using Common;

namespace LiftingInserts_BL_Namespace
{
    /// <summary>
    /// Geometry input for the check, holding only the lifting hole diameter.
    /// </summary>
    public class LiftingHoleCapacityCheckGeometryData
    {        
        private const double DOUBLE_EPSILON = 0.1;            
        private const int UNINITIALIZED_INTEGER_VALUE = -1;        
        
        private int m_LiftingHoleDiameter;

        public LiftingHoleCapacityCheckGeometryData()
        {
            m_LiftingHoleDiameter = UNINITIALIZED_INTEGER_VALUE;
        }

        public bool IsInitialized()
        {
            bool bInitialized = false;

            // Any value above −1 counts as set, so a diameter of 0 is reported as initialized.
            if (m_LiftingHoleDiameter > UNINITIALIZED_INTEGER_VALUE)
            {                
                bInitialized = true;
            }
            return bInitialized;
        }

        public int LiftingHoleDiameter
        {
            get 
            {
                return m_LiftingHoleDiameter;
            }
            set 
            {
                m_LiftingHoleDiameter = value;
            }
        }        
    };

    /// <summary>
    /// Material input for the check: integer codes for the lifting part material and the lifting
    /// hole pipe material.
    /// </summary>
    public class LiftingHoleCapacityCheckMaterialData
    {
        private const string UNINITIALIZED_STRING_VALUE = "";
        private const int UNINITIALIZED_INTEGER_VALUE = -1;

        private int m_iLiftingPartMaterial;
        private int m_iLiftingHolePipeMaterial;

        public LiftingHoleCapacityCheckMaterialData()
        {
            m_iLiftingPartMaterial = UNINITIALIZED_INTEGER_VALUE;
            m_iLiftingHolePipeMaterial = UNINITIALIZED_INTEGER_VALUE;
        }
         public bool IsInitialized()
        {
            bool bInitialized = false;

            // Both codes must differ from −1; unlike the geometry check, other negative values
            // such as −2 count as set.
            if (m_iLiftingPartMaterial != UNINITIALIZED_INTEGER_VALUE && 
                m_iLiftingHolePipeMaterial != UNINITIALIZED_INTEGER_VALUE)
            {
                bInitialized = true;
            }
            return bInitialized;
        }

        public int iLiftingPartMaterial
        {
            get
            {
                return m_iLiftingPartMaterial;
            }
            set
            {
                m_iLiftingPartMaterial = value;
            }
        }
         public int iLiftingHolePipeMaterial
         {
             get
             {
                 return m_iLiftingHolePipeMaterial;
             }
             set
             {
                 m_iLiftingHolePipeMaterial = value;
             }
         }      
    }
    /// <summary>
    /// Combines a geometry part and a material part; the constructor creates both in their unset
    /// state.
    /// </summary>
    public class LiftingHoleCapacityCheckData
    {
        private LiftingHoleCapacityCheckGeometryData m_oGeometry;
        private LiftingHoleCapacityCheckMaterialData m_oMaterial;

        public LiftingHoleCapacityCheckData()
        {
            m_oGeometry = new LiftingHoleCapacityCheckGeometryData();
            m_oMaterial = new LiftingHoleCapacityCheckMaterialData(); 
        }

        public bool IsInitialized()
        {
            bool bInitialized = false;

            // True only when both parts report initialized; replacing a part through its setter
            // changes what this check looks at.
            if (m_oGeometry.IsInitialized() && m_oMaterial.IsInitialized())
            {
                bInitialized = true;
            }
            return bInitialized;
        }

        public LiftingHoleCapacityCheckGeometryData oGeometry
        {
            get
            {
                return m_oGeometry;
            }
            set
            {
                m_oGeometry = value;
            }
        }
        public LiftingHoleCapacityCheckMaterialData oMaterial
        {
            get
            {
                return m_oMaterial;
            }
            set
            {
                m_oMaterial = value;
            }
        }  
    }
}
