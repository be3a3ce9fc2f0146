// Stand-in for Easy Save's ES3File (global namespace): the keys and values of one save file read
// from its bytes (the JSON object that the ES3 stand-in writes).
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

public class ES3File
{
    internal readonly JsonObject data;

    public ES3File(byte[] bytes)
    {
        data = JsonNode.Parse(bytes).AsObject();
    }

    public T Load<T>(string key)
    {
        if (!data.TryGetPropertyValue(key, out JsonNode value))
        {
            throw new KeyNotFoundException("Key \"" + key + "\" was not found in this ES3File.");
        }
        return JsonSerializer.Deserialize<T>(value);
    }
}
