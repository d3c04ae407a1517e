// Stand-in for the CMS's ORM: saved entities are kept in memory for the life of the process.
using System;
using System.Collections.Generic;

namespace QuaraNo.Orm.Entities
{
    public class EntityHelper : IDisposable
    {
        private static readonly List<object> Store = new List<object>();

        public static EntityHelper Create()
        {
            return new EntityHelper();
        }

        public void Save(object entity)
        {
            lock (Store)
            {
                if (!Store.Contains(entity))
                {
                    Store.Add(entity);
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
