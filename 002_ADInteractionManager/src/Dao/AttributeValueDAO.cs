/*
 * Stores and loads attribute values in the t_values table through MsSqlHelper. Each row maps to an
 * AttributeValue. Reads hand MsSqlHelper a callback: FillEntity builds one entity from the current
 * row, and AddEntity appends that entity to a list that the caller passes in. Writes first send
 * the value through ObjectMarshaller, which yields the stored data and a type. Both go in the row
 * next to the owning attribute's id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ADInteractionFacade.Model;
using ADInteractionManager.ActiveDirectory;
using ADInteractionManager.MsSql;

namespace ADInteractionManager.Dao
{
    public class AttributeValueDAO : BaseDAO<AttributeValue>
    {
        /// <summary>
        /// Delegate over the static FillEntity. Single-row reads pass it to MsSqlHelper so the
        /// helper can turn the current reader row into an AttributeValue.
        /// </summary>
        MsSqlHelper.FillEntityCallBack fillEntity = new MsSqlHelper.FillEntityCallBack(AttributeValueDAO.FillEntity);
        /// <summary>
        /// Delegate over the static AddEntity. List reads pass it to MsSqlHelper so each row is
        /// appended to the list handed in as the accumulator.
        /// </summary>
        MsSqlHelper.AddEntityCallBack  addEntity  = new MsSqlHelper.AddEntityCallBack(AttributeValueDAO.AddEntity);

        public AttributeValueDAO(Boolean lazyLoad)
            : base(lazyLoad)
        {
        }
        /// <summary>
        /// Every statement in this class is built by concatenating this name into its SQL text.
        /// </summary>
        public static string TableName
        {
            get { return "t_values"; }
        }

        
        public override AttributeValue RetrieveById(long id)
        {
            return this.GetById(id);
        }
        
        public AttributeValue GetById(long id)
        {
			// The id is bound as a parameter. The mapping from reader to entity is the fillEntity
			// callback, with lazyLoad passed through as its extra argument.
			return (AttributeValue)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_value_id=@f_value_id", fillEntity, lazyLoad, "@f_value_id", id);
		}
        

        public override IList<AttributeValue> RetrieveAll()
        {
            throw new NotImplementedException();
        }

        public IList<AttributeValue> RetrieveByAttribute(ADInteractionFacade.Model.Attribute attr)
        {
            IList<AttributeValue> result = new List<AttributeValue>();
            // The empty list is handed to the helper as the accumulator, and the returned object
            // is cast back to the list type. A null attr throws at attr.Id before any query runs.
            result = (IList<AttributeValue>) MsSqlHelper.ExecuteReaderList("select * from " + TableName + " where f_attribute_id=@f_attribute_id", addEntity, result, lazyLoad, "@f_attribute_id", attr.Id);
            return result;
        }
                

        /// <summary>
        /// Gives the same result as RetrieveByAttribute, every value row of the attribute.
        /// </summary>
        public IList<AttributeValue> RetrieveByAttributeFilter(ADInteractionFacade.Model.Attribute attr)
        {
            return RetrieveByAttribute(attr); ;
        }


        /// <summary>
        /// Chooses the statement by Id. Any Id above 0 updates that row. Zero or a negative Id
        /// inserts a new row with f_selectable fixed at 0 and reads back the new identity.
        /// </summary>
        public override AttributeValue SaveOrUpdate(AttributeValue entity)
        {
            String commandText;
            
            if (entity.Id > 0)
            {
                commandText = "update " + TableName + " set f_value=@f_value,f_value_type=@f_value_type, f_attribute_id=@f_attribute_id where f_value_id=@f_value_id";
            }
            else
            {
                commandText = "insert into " + TableName + " (f_value, f_attribute_id, f_value_type, f_selectable) " +
                    "values(@f_value, @f_attribute_id, @f_value_type, 0);select cast(scope_identity() as int)";
            }
            
            // The value is marshalled once for both branches. md.Data goes to f_value and
            // md.AdsType goes to f_value_type.
            ObjectMarshaller.MarshallingData md = ObjectMarshaller.MarshalValue(entity.Value);

            if (entity.Id > 0)
            {
                MsSqlHelper.ExecuteNonQuery(commandText,
                                    "@f_value_id", entity.Id,
                                    "@f_value", md.Data,
                                    "@f_value_type", md.AdsType,
                                    "@f_attribute_id", entity.AttributeId);
            }
            else
            {
                // The insert text ends with select cast(scope_identity() as int), so the scalar is
                // the new row's id, widened here to long.
                long result = Convert.ToInt64(MsSqlHelper.ExecuteScalar(commandText, "@f_value", md.Data, "@f_value_type", md.AdsType, "@f_attribute_id", entity.AttributeId));
                // A result of 0 or less leaves the entity's Id as it was, so a failed identity
                // read does not overwrite it.
                if (result > 0)
                    entity.Id = result;
            }
            
            return entity;
        }


        /// <summary>
        /// Hands the whole save to the SaveAttributeValue stored procedure, always passing the
        /// current Id so the procedure can choose insert or update.
        /// </summary>
        public AttributeValue SaveOrUpdatev1(AttributeValue entity)
        {
            String spName = "SaveAttributeValue";
            
            ObjectMarshaller.MarshallingData md = ObjectMarshaller.MarshalValue(entity.Value);
            
            long result = Convert.ToInt64(MsSqlHelper.ExecuteScalarSP(spName,
                                            "@f_value_id", entity.Id,
                                            "@f_value", md.Data,
                                            "@f_value_type", md.AdsType,
                                            "@f_attribute_id", entity.AttributeId));
            // Whatever the procedure returns becomes the Id only when it is positive. A null
            // scalar converts to 0 and leaves the Id unchanged.
            if (result > 0)
                entity.Id = result;

            return entity;
        }
        
        /// <summary>
        /// Removes the single row matching the entity's Id. An Id with no row deletes nothing.
        /// </summary>
        public override void Delete(AttributeValue entity)
        {
            MsSqlHelper.ExecuteNonQuery("delete from " + TableName + " where f_value_id = @f_value_id".ToString(), "@f_value_id", entity.Id);
        }
		
		/// <summary>
		/// The extra argument p is not read. The id goes through Convert.ToInt32 before widening to
		/// long, so a stored id must fit the Int32 range.
		/// </summary>
		public static Object FillEntity(SqlDataReader rdr, Object p)
        {
			AttributeValue value = new AttributeValue();
            value.Id = (long)Convert.ToInt32(rdr["f_value_id"]);
            // A DBNull column gives an empty string through ToString, not null.
            value.Value = rdr["f_value"].ToString();
            value.Type = rdr["f_value_type"].ToString();
            value.AttributeId = Convert.ToInt64(rdr["f_attribute_id"]);
            return value;
		}

        /// <summary>
        /// Instance form required by the base class. It reuses the static mapper with lazyLoad as
        /// the ignored extra argument.
        /// </summary>
        public override AttributeValue FillEntity(SqlDataReader rdr)
        {
            return (AttributeValue)FillEntity(rdr, lazyLoad);
        }

		/// <summary>
		/// Expects o to be the IList passed as the accumulator. It adds one entity for the current
		/// row and returns that same list to the helper.
		/// </summary>
		public static Object AddEntity(Object o, SqlDataReader rdr, Object p)
        {
            IList<AttributeValue> v = (IList<AttributeValue>) o;
     		AttributeValue e = (AttributeValue) FillEntity(rdr, p);
            v.Add(e);
            return v;
		}
	}
}
