/*
 * Tests a data object's runtime type against a list of types, where a match means the exact type
 * or a subclass of it.
 */
using System;
using RALDATIA.Library;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.DataObj
{
    public class CIsOfType_Filter : CDataFilter
    {
        private bool mPredicate;
        private Type[] mTypes;
        public CIsOfType_Filter(params Type[] aTypes) : this(true,aTypes) { }
        public CIsOfType_Filter(bool predicate,params Type[] aTypes)
        {
            mTypes = aTypes;
            mPredicate = predicate;
        }
        public Type[] Types
        {
            get { return mTypes; }
        }
        public override bool Check(CDataObj aDataObj)
        {
            Type lType = aDataObj.GetType();
            for (int i = 0; i < mTypes.Length; i++)
            {
                // Returns true at the first type whose match result equals mPredicate. With
                // predicate false and types {A, B}, an A object passes because it is not a B. An
                // empty list always gives false.
                if ((lType == mTypes[i] || aDataObj.GetType().IsSubclassOf(mTypes[i])) == mPredicate) return true;
            }
            return false;
        }
    }
}
