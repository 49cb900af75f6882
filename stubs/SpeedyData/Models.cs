// Stand-in for the SpeedyMVP.Infrastructure.Models part of the unpublished SpeedyMVP framework:
// entities, repositories, the unit of work, the repository factory and the service base class,
// written from their callers in this project.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using SpeedyData.DataAccess;

namespace SpeedyMVP.Infrastructure.Models
{
    /// <summary>
    /// Marks a class as an entity that repositories and the unit of work can persist.
    /// </summary>
    public interface IEntity
    {
    }

    /// <summary>
    /// Base class of the entities. The framework never calls Validate itself.
    /// </summary>
    public abstract class EntityBase : IEntity
    {
        protected virtual void Validate()
        {
        }
    }

    /// <summary>
    /// Marks a class as a domain service.
    /// </summary>
    public interface IService
    {
    }

    /// <summary>
    /// The persistence entry points the unit of work calls on the repository that queued an entity.
    /// </summary>
    public interface IUnitOfWorkRepository
    {
        int PersistNewItem(IEntity item);
        int PersistUpdatedItem(IEntity item);
        int PersistDeletedItem(IEntity item);
    }

    /// <summary>
    /// Queues inserts, updates and deletes and runs them on Commit.
    /// </summary>
    public interface IUnitOfWork
    {
        void RegisterAdded(IEntity entity, IUnitOfWorkRepository repository);
        void RegisterChanged(IEntity entity, IUnitOfWorkRepository repository);
        void RegisterRemoved(IEntity entity, IUnitOfWorkRepository repository);
        void Commit();
    }

    /// <summary>
    /// A unit of work that keeps its queued operations in order. Each operation runs on the
    /// repository that queued it, so one unit of work can serve repositories of several databases.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private enum Operation { Add, Update, Remove }

        private readonly List<Tuple<Operation, IEntity, IUnitOfWorkRepository>> m_queue =
            new List<Tuple<Operation, IEntity, IUnitOfWorkRepository>>();
        private readonly object m_lock = new object();

        public void RegisterAdded(IEntity entity, IUnitOfWorkRepository repository)
        {
            Enqueue(Operation.Add, entity, repository);
        }

        public void RegisterChanged(IEntity entity, IUnitOfWorkRepository repository)
        {
            Enqueue(Operation.Update, entity, repository);
        }

        public void RegisterRemoved(IEntity entity, IUnitOfWorkRepository repository)
        {
            Enqueue(Operation.Remove, entity, repository);
        }

        /// <summary>
        /// Runs the queued operations in the order they were registered and empties the queue.
        /// </summary>
        public void Commit()
        {
            List<Tuple<Operation, IEntity, IUnitOfWorkRepository>> pending;
            lock (m_lock)
            {
                pending = new List<Tuple<Operation, IEntity, IUnitOfWorkRepository>>(m_queue);
                m_queue.Clear();
            }
            foreach (var op in pending)
            {
                switch (op.Item1)
                {
                    case Operation.Add: op.Item3.PersistNewItem(op.Item2); break;
                    case Operation.Update: op.Item3.PersistUpdatedItem(op.Item2); break;
                    case Operation.Remove: op.Item3.PersistDeletedItem(op.Item2); break;
                }
            }
        }

        private void Enqueue(Operation operation, IEntity entity, IUnitOfWorkRepository repository)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));
            if (repository == null) throw new ArgumentNullException(nameof(repository));
            lock (m_lock)
            {
                m_queue.Add(Tuple.Create(operation, entity, repository));
            }
        }
    }

    /// <summary>
    /// The repository contract the services and migrations call.
    /// </summary>
    public interface IRepository<T>
    {
        /// <summary>
        /// Reading gives FindBy(key); writing registers the entity in the unit of work: as new when
        /// no row has that key, else as changed. Nothing is written before the commit.
        /// </summary>
        T this[object key] { get; set; }

        IList<T> FindAll();
        Task<IList<T>> FindAllAsync();
        T FindBy(object key);
        Task<T> FindByAsync(object key);

        void AddViaUOW(T item);
        void UpdateViaUOW(T item);
        void RemoveViaUOW(T item);
        void CommitForUOW();

        int PersistAddItem(T item);
        Task<int> PersistAddItemAsync(T item);
        int PersistUpdateItem(T item);
        Task<int> PersistUpdateItemAsync(T item);
        int PersistDeletItem(T item);
    }

    /// <summary>
    /// Base of the repositories: holds the unit of work and the data access object for one
    /// database. The public Persist*Item(T) members call the overridable PersistNew/Updated/DeletedItem.
    /// </summary>
    public abstract class RepositoryBase<T> : IRepository<T>, IUnitOfWorkRepository
    {
        private readonly IUnitOfWork m_unitOfWork;
        private readonly DataAccessRepository<T> m_dataAccessRepository;

        protected RepositoryBase(IUnitOfWork unitOfWork, string connectionString, string providerName)
        {
            m_unitOfWork = unitOfWork ?? new UnitOfWork();
            m_dataAccessRepository = new DataAccessRepository<T>(connectionString, providerName);
        }

        /// <summary>
        /// The data access object of this repository's database.
        /// </summary>
        public DataAccessRepository<T> DataAccessRepository
        {
            get { return m_dataAccessRepository; }
        }

        protected IUnitOfWork UnitOfWork
        {
            get { return m_unitOfWork; }
        }

        public T this[object key]
        {
            get { return FindBy(key); }
            set
            {
                if (FindBy(key) == null)
                {
                    m_unitOfWork.RegisterAdded(AsEntity(value), this);
                }
                else
                {
                    m_unitOfWork.RegisterChanged(AsEntity(value), this);
                }
            }
        }

        #region Unit of work
        public void AddViaUOW(T item)
        {
            m_unitOfWork.RegisterAdded(AsEntity(item), this);
        }

        public void UpdateViaUOW(T item)
        {
            m_unitOfWork.RegisterChanged(AsEntity(item), this);
        }

        public void RemoveViaUOW(T item)
        {
            m_unitOfWork.RegisterRemoved(AsEntity(item), this);
        }

        public void CommitForUOW()
        {
            m_unitOfWork.Commit();
        }

        public virtual int PersistNewItem(IEntity item)
        {
            return PersistNewItem((T)(object)item);
        }

        public virtual int PersistUpdatedItem(IEntity item)
        {
            return PersistUpdatedItem((T)(object)item);
        }

        public virtual int PersistDeletedItem(IEntity item)
        {
            return PersistDeletedItem((T)(object)item);
        }
        #endregion

        #region Direct writes
        public int PersistAddItem(T item)
        {
            return PersistNewItem(item);
        }

        public Task<int> PersistAddItemAsync(T item)
        {
            return PersistNewItemAsync(item);
        }

        public int PersistUpdateItem(T item)
        {
            return PersistUpdatedItem(item);
        }

        public Task<int> PersistUpdateItemAsync(T item)
        {
            return PersistUpdatedItemAsync(item);
        }

        public int PersistDeletItem(T item)
        {
            return PersistDeletedItem(item);
        }
        #endregion

        #region Overridable persistence (by primary key unless a repository says otherwise)
        protected virtual int PersistNewItem(T item)
        {
            return Convert.ToInt32(m_dataAccessRepository.Insert(item));
        }

        protected virtual int PersistUpdatedItem(T item)
        {
            return m_dataAccessRepository.UpdateByKey(item);
        }

        protected virtual int PersistDeletedItem(T item)
        {
            return m_dataAccessRepository.DeleteByKey(item);
        }

        protected virtual async Task<int> PersistNewItemAsync(T item)
        {
            return Convert.ToInt32(await m_dataAccessRepository.InsertAsync(item));
        }

        protected virtual Task<int> PersistUpdatedItemAsync(T item)
        {
            return Task.FromResult(PersistUpdatedItem(item));
        }

        public virtual IList<T> FindAll()
        {
            return m_dataAccessRepository.SelectAll();
        }

        public virtual async Task<IList<T>> FindAllAsync()
        {
            return await Task.FromResult(FindAll());
        }

        public virtual T FindBy(object key)
        {
            return m_dataAccessRepository.SelectByKey(key);
        }

        public virtual Task<T> FindByAsync(object key)
        {
            return Task.FromResult(FindBy(key));
        }
        #endregion

        private static IEntity AsEntity(T item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            return (IEntity)(object)item;
        }
    }

    /// <summary>
    /// Creates repositories by their interface.
    /// </summary>
    public static class RepositoryFactory
    {
        /// <summary>
        /// Creates the class in TRepository's assembly (or, failing that, any loaded assembly) that
        /// implements TRepository, internal classes and constructors included, passing it the unit
        /// of work.
        /// </summary>
        public static TRepository GetRepository<TRepository, TEntity>(IUnitOfWork unitOfWork)
        {
            Type wanted = typeof(TRepository);
            Type type = FindImplementation(wanted, typeof(TEntity), new[] { wanted.Assembly })
                ?? FindImplementation(wanted, typeof(TEntity), AppDomain.CurrentDomain.GetAssemblies());
            if (type == null)
            {
                throw new InvalidOperationException("No repository class implements " + wanted.FullName + ".");
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            ConstructorInfo ctor = type.GetConstructor(flags, null, new[] { typeof(IUnitOfWork) }, null);
            if (ctor == null)
            {
                throw new InvalidOperationException(type.FullName + " has no constructor taking an IUnitOfWork.");
            }
            try
            {
                return (TRepository)ctor.Invoke(new object[] { unitOfWork });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static Type FindImplementation(Type wanted, Type entity, IEnumerable<Assembly> assemblies)
        {
            var candidates = new List<Type>();
            foreach (Assembly assembly in assemblies)
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                candidates.AddRange(types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && wanted.IsAssignableFrom(t)));
            }
            Type repositoryOfEntity = typeof(IRepository<>).MakeGenericType(entity);
            return candidates.FirstOrDefault(t => repositoryOfEntity.IsAssignableFrom(t)) ?? candidates.FirstOrDefault();
        }
    }

    /// <summary>
    /// Base of the domain services: creates the unit of work that the service's repositories share.
    /// </summary>
    public abstract class ServiceBase<T> : IService
    {
        private readonly IUnitOfWork m_unitOfWork;

        protected ServiceBase()
        {
            m_unitOfWork = new UnitOfWork();
        }

        protected IUnitOfWork UnitOfWork
        {
            get { return m_unitOfWork; }
        }
    }
}
