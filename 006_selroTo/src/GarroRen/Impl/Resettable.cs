/*
 * Base for objects that drop cached state through Reset; it holds the connection given at
 * construction, which stays null with the parameterless constructor.
 */
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    public abstract class Resettable : IResettable
    {
        protected Connection m_connection;

        public abstract void Reset();

        public Resettable() 
        {
        }

        public Resettable(Connection connection) 
        {
            m_connection = connection;
        }

        public Connection Connection
        {
            get { return m_connection; }
        }
    }
}
