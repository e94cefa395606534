/*
 * Response base whose Response and Business are never null. A missing status becomes the Ok code
 * and description, and missing business messages become an empty array, whether they are set
 * through a constructor or through a property.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.Code;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.Response
{
    public class BaseResponse
    {
        private ResponseData response;
        private ResponseData[] business;

        public BaseResponse()
        {
            Response = new ResponseData { Code = CodeConst.ResponseCode.Ok.Code, Message = CodeConst.ResponseCode.Ok.Description };
            Business = new ResponseData[0];
        }

        /// <summary>
        /// Passing null for responseData, as the query classes do, gives the Ok status.
        /// </summary>
        public BaseResponse(ResponseData responseData, ResponseData[] businessData = null)
        {
            Response = responseData ?? new ResponseData { Code = CodeConst.ResponseCode.Ok.Code, Message = CodeConst.ResponseCode.Ok.Description };
            Business = businessData ?? new ResponseData[0];
        }

        public ResponseData Response { get { return response; } set { response = value ?? new ResponseData { Code = CodeConst.ResponseCode.Ok.Code, Message = CodeConst.ResponseCode.Ok.Description }; } }

        public ResponseData[] Business { get { return business; } set { business = value ?? new ResponseData[0]; } }
    }
}
