using System.Collections.Generic;

namespace CivilProt
{
    public class sys_roles : _sys_roles
    {
        /// <summary>
        /// Loads only the roles whose rls_cpc_id equals classId. Returns false when the class has
        /// no roles.
        /// </summary>
        public bool LoadForClass(int classId)
        {
            this.Where.Rls_cpc_id.Value = classId;
            return Query.Load();
        }

        /// <summary>
        /// roleCount is how many individuals of the object hold the role. classCardinality is
        /// copied from rls_cardinality.
        /// </summary>
        public class RoleCount
        {
            public int roleCount;
            public int classCardinality;
        }

        // Returns roleId ==> RoleCount
        public static Dictionary<int, RoleCount> CalcRoleCount(int classId, int objectId)
        {
            Dictionary<int, RoleCount> retValues = new Dictionary<int, RoleCount>();

            // The ids are ints, so concatenating them needs no quoting.
            string sql =
                // This is quite convoluted:
                // The inner join is just to have a table where a jir_rls_id can never be 0, which is
                // used as "None" role key for individuals. Note that some individuals have a role
                // key of "0" though.
                // We do this so way because MyGeneration only wants to generate queries with embedded
                // names for the given table (in our case "sys_roles")
                // In order to count roles correctly we don't count the jir_key, but rather rls_key.
                "SELECT r.rls_key, r.rls_cardinality, Count(i.jir_key) AS [count] " +
                "FROM (SELECT * FROM j_individuals_roles WHERE jir_cpo_id=" + objectId + ") AS i " +
                "RIGHT JOIN sys_roles AS r " +
                "ON i.jir_rls_id = r.rls_key " +
                "WHERE r.rls_cpc_id=" + classId + " " +
                "GROUP BY r.rls_key, r.rls_cardinality;";

            sys_roles roleQuery = new sys_roles();
            // Because of the right join, every role of the class yields a row. A role nobody holds
            // counts 0, since Count(i.jir_key) skips the null side.
            if (roleQuery.LoadFromRawSql(sql))
            {
                do
                {
                    RoleCount count = new RoleCount();
                    count.roleCount = (int)roleQuery.GetColumn("count");
                    count.classCardinality = roleQuery.Rls_cardinality;
                    // GROUP BY rls_key keeps keys unique, so Add cannot hit a duplicate.
                    retValues.Add(roleQuery.Rls_key, count);
                } while (roleQuery.MoveNext());
            }
            return retValues;
        }
    }
}
