#pragma warning disable 1591

namespace DorsaZa.CityMasterService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CityMasterClient : System.ServiceModel.ClientBase<ICityMaster>, ICityMaster {
        public UDT_Cities[] getAllCities() {
            return base.Channel.getAllCities();
        }
        
        public System.Threading.Tasks.Task<UDT_Cities[]> getAllCitiesAsync() {
            return base.Channel.getAllCitiesAsync();
        }
        
        public bool deleteCity(string cityCode) {
            return base.Channel.deleteCity(cityCode);
        }
        
        public System.Threading.Tasks.Task<bool> deleteCityAsync(string cityCode) {
            return base.Channel.deleteCityAsync(cityCode);
        }
        
        public bool updateCity(string cityCode, string cityName, string activeYN, string updatedBy, string cityNameChinese) {
            return base.Channel.updateCity(cityCode, cityName, activeYN, updatedBy, cityNameChinese);
        }
        
        public System.Threading.Tasks.Task<bool> updateCityAsync(string cityCode, string cityName, string activeYN, string updatedBy, string cityNameChinese) {
            return base.Channel.updateCityAsync(cityCode, cityName, activeYN, updatedBy, cityNameChinese);
        }
        
        public bool insertCity(UDT_Cities[] dataToInsert) {
            return base.Channel.insertCity(dataToInsert);
        }
        
        public System.Threading.Tasks.Task<bool> insertCityAsync(UDT_Cities[] dataToInsert) {
            return base.Channel.insertCityAsync(dataToInsert);
        }
        
        public bool checkDuplicateCityCode(string cityCode) {
            return base.Channel.checkDuplicateCityCode(cityCode);
        }
        
        public System.Threading.Tasks.Task<bool> checkDuplicateCityCodeAsync(string cityCode) {
            return base.Channel.checkDuplicateCityCodeAsync(cityCode);
        }
        
        public bool checkDuplicateCityName(string cityName) {
            return base.Channel.checkDuplicateCityName(cityName);
        }
        
        public System.Threading.Tasks.Task<bool> checkDuplicateCityNameAsync(string cityName) {
            return base.Channel.checkDuplicateCityNameAsync(cityName);
        }
        
        public UDT_Cities[] getAllCitiesBaseOnSearchResult(string searchBy, string searchValue) {
            return base.Channel.getAllCitiesBaseOnSearchResult(searchBy, searchValue);
        }
        
        public System.Threading.Tasks.Task<UDT_Cities[]> getAllCitiesBaseOnSearchResultAsync(string searchBy, string searchValue) {
            return base.Channel.getAllCitiesBaseOnSearchResultAsync(searchBy, searchValue);
        }
        
        public bool insertCityMasterLog(string cityCode, string oldNewFlag, string deletedBy) {
            return base.Channel.insertCityMasterLog(cityCode, oldNewFlag, deletedBy);
        }
        
        public System.Threading.Tasks.Task<bool> insertCityMasterLogAsync(string cityCode, string oldNewFlag, string deletedBy) {
            return base.Channel.insertCityMasterLogAsync(cityCode, oldNewFlag, deletedBy);
        }
    }
}

#pragma warning restore 1591
