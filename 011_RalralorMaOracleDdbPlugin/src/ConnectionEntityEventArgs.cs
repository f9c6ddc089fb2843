/*
 * Wraps a single ConnectionEntity in an EventArgs so event handlers can receive it. The entity is
 * set once by the constructor and is only read afterwards, through the ConnectionEntity property.
 */
using System;

using Ralralor.Sri.MappingStoreRetrieval.Model;
using MappingStoreModel = Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;

// ReSharper disable once CheckNamespace
namespace Ralralor.Ma.OracleDdbPlugin
{
    public class ConnectionEntityEventArgs : EventArgs
    {
        #region Fields

        private readonly MappingStoreModel.ConnectionEntity _connectionEntity;

        #endregion Fields

        #region Constructors

        public ConnectionEntityEventArgs(MappingStoreModel.ConnectionEntity connectionEntity)
        {
            // No null check is made, so the property returns exactly what was passed in, including
            // null.
            _connectionEntity = connectionEntity;
        }

        #endregion Constructors

        #region Properties

        public MappingStoreModel.ConnectionEntity ConnectionEntity => _connectionEntity;

        #endregion Properties
    }
}
