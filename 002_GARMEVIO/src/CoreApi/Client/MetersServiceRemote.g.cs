using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.CoreApi.Client;
using GARMEVIO.Service.Contracts;
using GARMEVIO.Metrics.Contracts;

namespace GARMEVIO.CoreApi.Client
{
   public class MetersServiceRemote : ApiClientBase, GARMEVIO.Service.Contracts.IMetersService
   {
      public MetersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
         : base(apiUrl, authToken)
      {
         ServiceName = "MetersService";
      }

        public Guid SetMeter(string meterLevel, Guid itemId, string orgId, GARMEVIO.Metrics.Contracts.Source source, DateTime createdOn, Guid? createdById, Guid? transactionId, MeterTransactionType? transactionTypeId, Int32 ignoreUnchangedWindowHours)
        {
          var parameters = GetContents();
          AppendContent(parameters, "meterLevel", meterLevel);
AppendContent(parameters, "itemId", itemId);
AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "source", source);
AppendContent(parameters, "createdOn", createdOn);
AppendContent(parameters, "createdById", createdById);
AppendContent(parameters, "transactionId", transactionId);
AppendContent(parameters, "transactionTypeId", transactionTypeId);
AppendContent(parameters, "ignoreUnchangedWindowHours", ignoreUnchangedWindowHours);
            string operationName = "SetMeter";
            return SendRequest<Guid>(operationName, parameters, true);
        }

        public async Task<Guid> SetMeterAsync(string meterLevel, Guid itemId, string orgId, GARMEVIO.Metrics.Contracts.Source source, DateTime createdOn, Guid? createdById, Guid? transactionId, MeterTransactionType? transactionTypeId, Int32 ignoreUnchangedWindowHours)
        {
          var parameters = GetContents();
          AppendContent(parameters, "meterLevel", meterLevel);
AppendContent(parameters, "itemId", itemId);
AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "source", source);
AppendContent(parameters, "createdOn", createdOn);
AppendContent(parameters, "createdById", createdById);
AppendContent(parameters, "transactionId", transactionId);
AppendContent(parameters, "transactionTypeId", transactionTypeId);
AppendContent(parameters, "ignoreUnchangedWindowHours", ignoreUnchangedWindowHours);
            string operationName = "SetMeter";
            return await SendRequestAsync<Guid>(operationName, parameters, true);
        }
        public Guid SetMeterNoCreatedOn(string meterLevel, Guid itemId, string orgId, GARMEVIO.Metrics.Contracts.Source source, Guid? createdById, Guid? transactionId, MeterTransactionType? transactionTypeId)
        {
          var parameters = GetContents();
          AppendContent(parameters, "meterLevel", meterLevel);
AppendContent(parameters, "itemId", itemId);
AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "source", source);
AppendContent(parameters, "createdById", createdById);
AppendContent(parameters, "transactionId", transactionId);
AppendContent(parameters, "transactionTypeId", transactionTypeId);
            string operationName = "SetMeterNoCreatedOn";
            return SendRequest<Guid>(operationName, parameters, true);
        }

        public async Task<Guid> SetMeterNoCreatedOnAsync(string meterLevel, Guid itemId, string orgId, GARMEVIO.Metrics.Contracts.Source source, Guid? createdById, Guid? transactionId, MeterTransactionType? transactionTypeId)
        {
          var parameters = GetContents();
          AppendContent(parameters, "meterLevel", meterLevel);
AppendContent(parameters, "itemId", itemId);
AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "source", source);
AppendContent(parameters, "createdById", createdById);
AppendContent(parameters, "transactionId", transactionId);
AppendContent(parameters, "transactionTypeId", transactionTypeId);
            string operationName = "SetMeterNoCreatedOn";
            return await SendRequestAsync<Guid>(operationName, parameters, true);
        }
        public List<GARMEVIO.Service.Contracts.MeterTransactionDto> GetTransactions(string orgId, Guid? itemId)
        {
          var parameters = GetContents();
          AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "itemId", itemId);
            string operationName = "GetTransactions";
            return SendRequest<List<GARMEVIO.Service.Contracts.MeterTransactionDto>>(operationName, parameters, true);
        }

        public async Task<List<GARMEVIO.Service.Contracts.MeterTransactionDto>> GetTransactionsAsync(string orgId, Guid? itemId)
        {
          var parameters = GetContents();
          AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "itemId", itemId);
            string operationName = "GetTransactions";
            return await SendRequestAsync<List<GARMEVIO.Service.Contracts.MeterTransactionDto>>(operationName, parameters, true);
        }
        public GARMEVIO.Service.Contracts.MeterCsvValidationResult ValidateMeterCsvData(string orgId, String data)
        {
          var parameters = GetContents();
          AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "data", data);
            string operationName = "ValidateMeterCsvData";
            return SendRequest<GARMEVIO.Service.Contracts.MeterCsvValidationResult>(operationName, parameters, true);
        }

        public async Task<GARMEVIO.Service.Contracts.MeterCsvValidationResult> ValidateMeterCsvDataAsync(string orgId, String data)
        {
          var parameters = GetContents();
          AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "data", data);
            string operationName = "ValidateMeterCsvData";
            return await SendRequestAsync<GARMEVIO.Service.Contracts.MeterCsvValidationResult>(operationName, parameters, true);
        }
        public void Import(string orgId, List<GARMEVIO.Service.Contracts.MeterImportDto> dtos)
        {
          var parameters = GetContents();
          AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "dtos", dtos);
            string operationName = "Import";
            SendRequest(operationName, parameters, true);
        }

        public async Task ImportAsync(string orgId, List<GARMEVIO.Service.Contracts.MeterImportDto> dtos)
        {
          var parameters = GetContents();
          AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "dtos", dtos);
            string operationName = "Import";
            await SendRequestAsync(operationName, parameters, true);
        }
        public List<GARMEVIO.Service.Contracts.MeterReadingDto> GetLastMeterReadings(string orgId, List<Guid> itemId)
        {
          var parameters = GetContents();
          AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "itemId", itemId);
            string operationName = "GetLastMeterReadings";
            return SendRequest<List<GARMEVIO.Service.Contracts.MeterReadingDto>>(operationName, parameters, true);
        }

        public async Task<List<GARMEVIO.Service.Contracts.MeterReadingDto>> GetLastMeterReadingsAsync(string orgId, List<Guid> itemId)
        {
          var parameters = GetContents();
          AppendContent(parameters, "orgId", orgId);
AppendContent(parameters, "itemId", itemId);
            string operationName = "GetLastMeterReadings";
            return await SendRequestAsync<List<GARMEVIO.Service.Contracts.MeterReadingDto>>(operationName, parameters, true);
        }
    }
}
