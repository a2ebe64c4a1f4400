/// <summary>
/// Handler signature that takes a YandexAppMetricaConfig and returns nothing.
/// </summary>
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);
