// Base of the request helpers: a request is built into a pooled builder and queued; the worker thread hands the
// server's answer to fillResponse, which sets the helper's Status (Failed when the connection broke).
using System;
using FlatBuffers;

namespace RacingClient {
public abstract class BasicClient {
    public enum RequestStats { Complete, NoResult, Connecting, Failed }

    private volatile RequestStats status;
    public RequestStats Status { get { return status; } }
    public bool isConnecting { get { return status == RequestStats.Connecting; } }
    public bool hasComplete { get { return status == RequestStats.Complete; } }

    public void fillResponse(ByteBuffer bb) {
        status = bb == null ? RequestStats.Failed : read(bb) ? RequestStats.Complete : RequestStats.NoResult;
    }

    // Reads the answer; false means the server had nothing for the request.
    protected abstract bool read(ByteBuffer bb);

    protected void send(AsyncTcpRequest request, RequestCode code, FlatBufferBuilder builder) {
        status = RequestStats.Connecting;
        request.SendRequest(this, (byte)code, builder);
    }

    public static FlatBufferBuilder build<T>(AsyncTcpRequest request, Func<FlatBufferBuilder, Offset<T>> root) where T : class {
        FlatBufferBuilder builder = request.take();
        builder.Finish(root(builder).Value);
        return builder;
    }
}
}
