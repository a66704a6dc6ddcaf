// Stand-in for the Anum.Blazor.JsStorage package, which no registry serves.
export async function downloadStream(streamReference, fileName, contentType) {
    const blob = new Blob([await streamReference.arrayBuffer()], { type: contentType });
    const url = URL.createObjectURL(blob);
    const link = document.createElement("a");
    link.href = url;
    link.download = fileName;
    link.click();
    URL.revokeObjectURL(url);
}
