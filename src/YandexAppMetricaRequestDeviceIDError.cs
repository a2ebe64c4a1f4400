/// <summary>
/// Error kinds a device ID request can report, numbered from 0 for UNKNOWN to 2 for
/// INVALID_RESPONSE.
/// </summary>
public enum YandexAppMetricaRequestDeviceIDError
{
    UNKNOWN = 0,
    NETWORK = 1,
    INVALID_RESPONSE = 2
}
